// Stand-in for Unity's Object, HideFlags and the script attributes (UnityEngine), for running Sonny's scripts without the engine.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Only two of Unity's flags are defined here.
	/// </summary>
	public enum HideFlags { None = 0, DontSave = 52 }

	public class Object
	{
		internal string nm;
		internal bool dead;

		public string name
		{
			get { return this is Component c && (object)c.go != null ? c.go.nm : nm; }
			set { if (this is Component c && (object)c.go != null) c.go.nm = value; else nm = value; }
		}
		public HideFlags hideFlags { get; set; }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		static bool Live(Object o) { return (object)o != null && !o.dead; }
		public static implicit operator bool(Object o) { return Live(o); }
		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) { return Live(a) || Live(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, false); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, true); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var o = Instantiate(original);
			var t = o is GameObject g ? g.transform : ((Component)(Object)o).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		public static void Destroy(Object obj) { if (obj) Engine.doom.Add(obj); }
		public static void DestroyImmediate(Object obj) { Engine.Kill(obj, true); }
		/// <summary>
		/// A child object marks its whole root as kept, whereas Unity applies DontDestroyOnLoad
		/// only to root GameObjects.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			var g = target as GameObject ?? (target as Component)?.go;
			if (g) g.transform.root.go.keep = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (var g in Engine.Live()) foreach (var c in g.cs) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Only the one-type constructor exists here; Unity also takes two or three types.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
