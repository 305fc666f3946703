// Stand-in for Unity's player loop (UnityEngine), for running Sonny's scripts without the engine: objects, Awake/Start/Update/OnDestroy, coroutines, Instantiate, Destroy and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Object> doom = new List<Object>();
		static readonly List<Coroutine> cos = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> msgs = new Dictionary<(Type, string), MethodInfo>();
		internal static bool assetMode;
		internal static int building, loads;
		internal static string res = "", scene;
		internal static AsyncOperation pend;

		internal static void Reset(string resources)
		{
			foreach (var r in roots.ToArray()) Kill(r.go, false);
			roots.Clear(); doom.Clear(); cos.Clear();
			pend = null; scene = null; Input.Press(KeyCode.None); Time.time = 0; Time.frames = 0; Time.timeScale = 1;
			res = Path.GetFullPath(resources).TrimEnd('/', '\\');
			Resources.Reset();
			PlayerPrefs.Load();
			Random.Reset(0);
		}

		// Scene roots first, then those kept by DontDestroyOnLoad.
		static Transform[] Roots() { return roots.Where(r => !r.go.keep).Concat(roots.Where(r => r.go.keep)).ToArray(); }

		// Active objects, parents before children.
		internal static List<GameObject> Live()
		{
			var l = new List<GameObject>();
			foreach (var r in Roots()) Pre(r, l);
			return l;
		}
		static void Pre(Transform t, List<GameObject> l)
		{
			if (!t.go.act) return;
			l.Add(t.go);
			foreach (var k in t.kids.ToArray()) Pre(k, l);
		}

		// Scripts of active objects, children before parents (so a panel is ready before the scene script that calibrates it starts).
		static void Post(Transform t, List<MonoBehaviour> l)
		{
			if (!t.go.act) return;
			foreach (var k in t.kids.ToArray()) Post(k, l);
			foreach (var c in t.go.cs) if (c is MonoBehaviour b) l.Add(b);
		}

		internal static void Frame()
		{
			Time.frames++;
			Time.time += Time.deltaTime;
			Input.Tick();
			var l = new List<MonoBehaviour>();
			foreach (var r in Roots()) Post(r, l);
			foreach (var b in l) if (!b.dead && b.awoken && !b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
			foreach (var b in l) if (!b.dead && b.started && b.isActiveAndEnabled) Send(b, "Update");
			foreach (var c in cos.ToArray())
				if (c.o.dead || (object)c.o.go == null || !c.o.go.activeInHierarchy || c.frame != Time.frames && !Step(c)) cos.Remove(c);
			while (doom.Count > 0)
			{
				var d = doom.ToArray();
				doom.Clear();
				foreach (var o in d) Kill(o, true);
			}
			if (pend == null) return;
			// In Unity, progress follows the real load and stops at 0.9 until allowSceneActivation
			// is set. Here it climbs a fixed 0.3 per frame up to 0.9, and the scene loads on the
			// first later frame with activation allowed.
			if (pend.progress < .9f) pend.progress = Math.Min(.9f, pend.progress + .3f);
			else if (pend.allowSceneActivation)
			{
				var p = pend;
				pend = null;
				LoadNow(p.scene);
				p.progress = 1;
				p.isDone = true;
			}
		}

		internal static void LoadNow(string name)
		{
			if (name == null || !Resources.scenes.TryGetValue(name, out var e)) { Player.Say("[error] Scene '" + name + "' couldn't be loaded: it is not in scenes.txt"); return; }
			foreach (var r in roots.ToArray()) if (!r.go.keep) Kill(r.go, true);
			scene = name;
			loads++;
			GameObject g;
			building++;
			try { g = Resources.Build(e); } finally { building--; }
			Wake(g);
		}

		// Unity messages by name: the most-derived declaration, private ones included, never Reset.
		static void Send(MonoBehaviour b, string name)
		{
			var t = b.GetType();
			if (!msgs.TryGetValue((t, name), out var m))
			{
				for (var u = t; m == null && u != typeof(MonoBehaviour); u = u.BaseType) m = u.GetMethod(name, All, null, Type.EmptyTypes, null);
				msgs[(t, name)] = m;
			}
			if (m == null) return;
			try { if (m.Invoke(b, null) is IEnumerator e) b.StartCoroutine(e); }
			catch (Exception x) { Err(x); }
		}

		// Awake, when the object is first active in a scene.
		internal static void Wake(GameObject g)
		{
			if (building == 0 && !g.asset && !g.dead && g.activeInHierarchy) Awake(g);
		}
		static void Awake(GameObject g)
		{
			foreach (var k in g.t.kids.ToArray()) if (k.go.act) Awake(k.go);
			foreach (var c in g.cs.ToArray())
				if (c is MonoBehaviour b && !b.awoken && !b.dead) { b.awoken = true; Send(b, "Awake"); }
		}

		internal static Coroutine Run(MonoBehaviour o, IEnumerator e)
		{
			var c = new Coroutine { o = o };
			c.s.Push(e);
			if (Step(c)) cos.Add(c);
			return c;
		}

		// Runs a coroutine to its next yield; false once it is over.
		static bool Step(Coroutine c)
		{
			if (c.wait != null) { if (!c.wait()) return true; c.wait = null; }
			while (c.s.Count > 0)
			{
				var e = c.s.Peek();
				try { if (!e.MoveNext()) { c.s.Pop(); continue; } }
				catch (Exception x) { Err(x); break; }
				var y = e.Current;
				if (y is IEnumerator n) { c.s.Push(n); continue; }
				if (y is WaitForSeconds w) { var end = Time.time + w.s; c.wait = () => Time.time >= end; }
				else if (y is AsyncOperation op) c.wait = () => op.isDone;
				else if (y is Coroutine k) c.wait = () => k.done;
				// Any other yielded value resumes on the next frame, whereas Unity resumes
				// WaitForEndOfFrame later in the same frame.
				return true;
			}
			c.done = true;
			return false;
		}

		internal static void Kill(Object o, bool messages)
		{
			// Unity logs an error when a Transform is destroyed; here the call just returns.
			if (!o || o is Transform || (o as GameObject ?? (o as Component)?.go)?.asset == true) return; // assets are not destroyed
			if (o is GameObject g)
			{
				(g.t.p != null ? g.t.p.kids : roots).Remove(g.t);
				KillTree(g, messages);
			}
			else if (o is Component c)
			{
				c.go?.cs.Remove(c);
				if (messages && c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
				c.dead = true;
			}
			else o.dead = true;
		}
		static void KillTree(GameObject g, bool messages)
		{
			if (messages) foreach (var c in g.cs.ToArray()) if (c is MonoBehaviour b && b.awoken && !b.dead) Send(b, "OnDestroy");
			foreach (var k in g.t.kids.ToArray()) KillTree(k.go, messages);
			foreach (var c in g.cs) c.dead = true;
			g.dead = true;
		}

		// Instantiate: a deep copy of the hierarchy; fields that pointed inside it point to the copies.
		internal static Object Clone(Object o, Transform parent, bool parented)
		{
			if (!o) throw new ArgumentException("The Object you want to instantiate is null.");
			var g = o as GameObject ?? (o as Component)?.go;
			if (g == null) { var a = o.Copy(); a.nm = o.nm + "(Clone)"; return a; }
			var map = new Dictionary<Object, Object>();
			bool am = assetMode;
			assetMode = false;
			building++;
			try
			{
				var n = CopyTree(g, map, null);
				n.nm = g.nm + "(Clone)";
				foreach (var kv in map) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
				if (parented) n.t.SetParent(parent, false);
			}
			finally { assetMode = am; building--; }
			var r = (GameObject)map[g];
			Wake(r);
			return map[o];
		}

		static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map, Transform parent)
		{
			var n = new GameObject(s.nm) { act = s.act };
			map[s] = n;
			map[s.t] = n.t;
			if (parent != null) n.t.SetParent(parent, false);
			foreach (var c in s.cs)
				if (!(c is Transform))
				{
					var k = (Component)Activator.CreateInstance(c.GetType(), true);
					k.go = n;
					n.cs.Add(k);
					map[c] = k;
				}
			foreach (var k in s.t.kids) CopyTree(k.go, map, n.t);
			return n;
		}

		// Engine fields are copied (but not the engine's own bookkeeping); a game field is copied unless Unity would not
		// serialize it and the new component's initializer already made its own object for it (a list, a dictionary ...).
		static void CopyFields(object s, object d, Dictionary<Object, Object> map)
		{
			for (var t = s.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(All))
				{
					// Unity's Instantiate copies only serialized fields, so there a private int,
					// or a reference its initializer leaves null, keeps its default. Here such
					// fields take the source's value.
					if (t.Assembly == typeof(Object).Assembly ? f.IsAssembly : !Serialized(f) && f.GetValue(d) is object v && !v.GetType().IsValueType) continue;
					f.SetValue(d, Map(f.GetValue(s), map));
				}
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var r) ? r : v;
			if (v is Events.UnityEvent e) return new Events.UnityEvent { target = (Object)Map(e.target, map), method = e.method, args = e.args };
			if (v is Array a && a.Rank == 1)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Map(x, map));
				return n;
			}
			return v;
		}

		// A field that Unity would keep in a scene or prefab.
		internal static bool Serialized(FieldInfo f)
		{
			var t = f.FieldType;
			// Unity also skips readonly fields and structs without [Serializable]; both count as
			// serialized here.
			return !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && (t.IsValueType || t.IsArray || typeof(Object).IsAssignableFrom(t)
				|| t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && (!t.IsGenericType || t.GetGenericTypeDefinition() == typeof(List<>)));
		}

		// "[error] Type: message at GameClass.Method (File.cs:line)", once per command.
		internal static void Err(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string at = "";
			foreach (var f in new StackTrace(e, true).GetFrames())
			{
				var m = f.GetMethod();
				var t = m?.DeclaringType;
				var a = t?.Assembly;
				if (a == null || a == typeof(Object).Assembly || a == typeof(object).Assembly || a.GetName().Name.StartsWith("System")) continue;
				string n = m.Name[0] == '<' ? Inner(m.Name) : t.Name[0] == '<' && Inner(t.Name) != "" ? Inner(t.Name) : m.Name;
				while (t.Name[0] == '<' && t.DeclaringType != null) t = t.DeclaringType;
				at = " at " + t.Name + "." + n + (f.GetFileName() != null ? " (" + Path.GetFileName(f.GetFileName()) + ":" + f.GetFileLineNumber() + ")" : "");
				break;
			}
			Player.Error(e.GetType().Name + ": " + e.Message + at);
		}
		static string Inner(string s) { return s.Substring(1, s.IndexOf('>') - 1); }
	}
}
