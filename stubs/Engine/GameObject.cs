// Stand-in for Unity's GameObject, Component, Behaviour and MonoBehaviour (UnityEngine), for running Sonny's scripts without the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> cs = new List<Component>();
		internal readonly Transform t = new RectTransform();
		internal bool act = true, asset = Engine.assetMode, keep, byCode = Engine.building == 0;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			nm = name;
			t.go = this;
			cs.Add(t);
			if (!asset) Engine.roots.Add(t);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return act; } }
		public bool activeInHierarchy { get { return act && (t.p == null || t.p.go.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			act = value;
			Engine.Wake(this);
		}

		/// <summary>
		/// A name containing '/' is compared whole with each object's name here, whereas Unity
		/// treats it as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var g in Engine.Live()) if (g.nm == name) return g;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }

		internal Component Add(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type)) return t;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!cs.Exists(r.m_Type0.IsInstanceOfType)) Add(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			cs.Add(c);
			Engine.Wake(this);
			return c;
		}

		internal Component Get(Type type) { return cs.Find(type.IsInstanceOfType); }

		public T GetComponent<T>()
		{
			foreach (var c in cs) if (c is T x) return x;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			var l = GetComponentsInChildren<T>();
			return l.Length > 0 ? l[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			if (includeInactive || activeInHierarchy) Walk(l, includeInactive);
			return l.ToArray();
		}

		void Walk<T>(List<T> l, bool inactive)
		{
			foreach (var c in cs) if (c is T x) l.Add(x);
			foreach (var k in t.kids) if (inactive || k.go.act) k.go.Walk(l, inactive);
		}

		/// <summary>
		/// Inactive parents are searched too, whereas Unity's GetComponentInParent without
		/// includeInactive skips inactive GameObjects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (var x = t; x != null; x = x.p)
			{
				var c = x.go.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.t; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this only stores the flag: OnEnable and OnDisable are not called, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled { get { return enabled && (object)go != null && go.activeInHierarchy; } }
	}

	// Awake, Start, Update and OnDestroy are found by name and called by the frame loop (Engine).
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine); }
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> s = new Stack<IEnumerator>();
		internal MonoBehaviour o;
		internal Func<bool> wait;
		internal bool done;
		internal int frame = Time.frames;
	}
}
