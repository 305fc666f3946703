// Stand-in for Unity's Resources and scene files (UnityEngine), for running Sonny's scripts without the engine: text files, the scene/prefab table scenes.txt, blank art and sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	// scenes.txt: "scene Name: Type ..." (the first is the boot scene) or "prefab Path: Type ..." (for Resources.Load) makes an object with those
	// components; the indented lines under it are "<ref> = <value>" or "<ref> + <Type> ...", ref as in Apply. A value is "text", @prefab,
	// [n] (n blanks), null, an enum name, a number or bool, or Type.Method [int] (a UnityEvent); "<object>.activeSelf = false" starts an object hidden.
	// Lines starting with # are comments.
	public static class Resources
	{
		internal class Entry { internal string name; internal string[] types; internal List<string> lines = new List<string>(); }
		internal static Dictionary<string, Entry> scenes = new Dictionary<string, Entry>(), prefabs = new Dictionary<string, Entry>();
		internal static string first;
		static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly HashSet<(object, string)> none = new HashSet<(object, string)>(); // fields set to null in the table stay None

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1, isDone = true }; }

		static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)) && Prefab(path) is GameObject g) return g;
			if (cache.TryGetValue((path, type), out var o)) return o;
			if (type.IsAssignableFrom(typeof(TextAsset)))
				foreach (var ext in new[] { ".txt", ".xml", ".bytes", ".json" })
				{
					var f = Path.Combine(Engine.res, path + ext);
					if (File.Exists(f)) return cache[(path, type)] = new TextAsset { nm = Path.GetFileName(path), text = File.ReadAllText(f) };
				}
			if (type.IsAbstract || type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset) || typeof(Component).IsAssignableFrom(type)) return null;
			o = (Object)Activator.CreateInstance(type, true);
			o.nm = path;
			return cache[(path, type)] = o;
		}

		internal static void Reset()
		{
			cache.Clear();
			scenes.Clear();
			prefabs.Clear();
			first = null;
			try { Assembly.Load("Sonny"); } catch (Exception) { }
			Entry e = null;
			foreach (var raw in File.ReadAllLines(Path.Combine(Engine.res, "scenes.txt")))
			{
				var s = raw.Trim();
				if (s.Length == 0 || s[0] == '#') continue;
				if (char.IsWhiteSpace(raw[0])) { e.lines.Add(s); continue; }
				var w = s.Split(new[] { ' ' }, 2);
				int c = w[1].IndexOf(':');
				e = new Entry { name = w[1].Substring(0, c).Trim(), types = w[1].Substring(c + 1).Split((char[])null, StringSplitOptions.RemoveEmptyEntries) };
				if (w[0] == "scene") { scenes[e.name] = e; first = first ?? e.name; }
				else prefabs[e.name] = e;
			}
		}

		// A prefab is built once, as an asset outside any scene; Instantiate copies it.
		internal static GameObject Prefab(string path)
		{
			if (cache.TryGetValue((path, typeof(GameObject)), out var o)) return (GameObject)o;
			if (!prefabs.TryGetValue(path, out var e)) return null;
			bool am = Engine.assetMode;
			Engine.assetMode = true;
			Engine.building++;
			try { o = Build(e); } finally { Engine.assetMode = am; Engine.building--; }
			return (GameObject)(cache[(path, typeof(GameObject))] = o);
		}

		internal static GameObject Build(Entry e)
		{
			var g = new GameObject(e.name.Substring(e.name.LastIndexOf('/') + 1));
			foreach (var t in e.types) Try(e, t, () => g.Add(Find(t)));
			foreach (var l in e.lines) Try(e, l, () => Apply(g, l));
			Fill(g, new List<Type>());
			return g;
		}

		static void Try(Entry e, string what, Action a)
		{
			try { a(); } catch (Exception x) { Player.Error("scenes.txt " + e.name + ": " + what + ": " + (x.InnerException ?? x).Message); }
		}

		static Type Find(string name)
		{
			if (types.TryGetValue(name, out var t)) return t;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a.GetName().Name == "Sonny" ? 0 : a == typeof(Object).Assembly ? 1 : 2))
			{
				try { t = a.GetType(name) ?? a.GetTypes().FirstOrDefault(x => x.Name == name && !x.IsNested); } catch (Exception) { }
				if (t != null) return types[name] = t;
			}
			throw new Exception("unknown type " + name);
		}

		// "<ref> = <value>" or "<ref> + <Type> ...": ref is [/Child/Sub][.Type[.member|[i]]...]
		static void Apply(GameObject g, string line)
		{
			int i = line.IndexOf(" = "), j = line.IndexOf(" + ");
			bool add = j >= 0 && (i < 0 || j < i);
			int k = add ? j : i;
			if (k < 0) throw new Exception("expected = or +");
			string r = line.Substring(0, k).Trim(), v = line.Substring(k + 3).Trim();
			if (r.StartsWith("/"))
			{
				int d = r.IndexOf('.');
				foreach (var n in (d < 0 ? r : r.Substring(0, d)).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)) g = Child(g, n);
				r = d < 0 ? "" : r.Substring(d + 1);
			}
			var steps = new List<string>();
			foreach (var s in r.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int b = s.IndexOf('[');
				steps.Add(b < 0 ? s : s.Substring(0, b));
				if (b >= 0) steps.Add(s.Substring(b));
			}
			object o = g;
			if (steps.Count > 0) { var t = Find(steps[0]); o = g.Get(t) ?? g.Add(t); }
			if (add)
			{
				for (int n = 1; n < steps.Count; n++) o = Get(o, steps[n], ref g);
				var target = o as GameObject ?? ((Component)o).go;
				foreach (var t in v.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)) target.Add(Find(t));
			}
			else Set(o, steps, 1, v, g);
		}

		static void Set(object o, List<string> steps, int i, string v, GameObject g)
		{
			if (i == steps.Count - 1) { if (v == "null") none.Add((o, steps[i])); Put(o, steps[i], v == "null" ? null : Value(Kind(o, steps[i]), v, g, steps[i])); return; }
			var x = Get(o, steps[i], ref g);
			Set(x, steps, i + 1, v, g);
			if (x.GetType().IsValueType) Put(o, steps[i], x);
		}

		static MemberInfo Member(Type t, string n)
		{
			for (; t != null; t = t.BaseType)
			{
				var m = (MemberInfo)t.GetField(n, Engine.All) ?? t.GetProperty(n, Engine.All);
				if (m != null) return m;
			}
			throw new Exception("no field " + n);
		}

		static Type Element(Type t) { return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]; }
		static Type Kind(object o, string s)
		{
			if (s[0] == '[') return Element(o.GetType());
			var m = Member(o.GetType(), s);
			return m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
		}

		static object Get(object o, string s, ref GameObject g)
		{
			object x;
			if (s[0] == '[') x = ((IList)o)[int.Parse(s.Substring(1, s.Length - 2))];
			else { var m = Member(o.GetType(), s); x = m is FieldInfo f ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o); }
			if (x == null || x is Object u && !u) Put(o, s, x = Blank(Kind(o, s), s, g));
			if (x is Component c) g = c.go;
			if (x is GameObject h) g = h;
			return x;
		}

		static void Put(object o, string s, object v)
		{
			if (s[0] == '[') { ((IList)o)[int.Parse(s.Substring(1, s.Length - 2))] = v; return; }
			if (o is GameObject g && s == "activeSelf") { g.SetActive((bool)v); return; } // an object the scene starts hidden
			var m = Member(o.GetType(), s);
			if (m is FieldInfo f) f.SetValue(o, v); else ((PropertyInfo)m).SetValue(o, v);
		}

		static object Value(Type t, string v, GameObject g, string name)
		{
			if (v.StartsWith("\"")) return Regex.Unescape(v.Substring(1, v.Length - 2));
			if (v.StartsWith("@"))
			{
				var p = Prefab(v.Substring(1)) ?? throw new Exception("no prefab " + v);
				return t == typeof(GameObject) ? (object)p : p.Get(t);
			}
			if (v.StartsWith("["))
			{
				int n = int.Parse(v.Substring(1, v.Length - 2));
				var et = Element(t);
				var l = t.IsArray ? Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < n; i++)
				{
					var x = et.IsValueType ? Activator.CreateInstance(et) : et == typeof(string) ? "" : Blank(et, name + i, g);
					if (t.IsArray) l[i] = x; else l.Add(x);
				}
				return l;
			}
			if (t == typeof(Events.UnityEvent))
			{
				var w = v.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int d = w[0].LastIndexOf('.');
				var k = Find(w[0].Substring(0, d));
				string method = w[0].Substring(d + 1);
				var target = Up(g, k) ?? g.t.root.go.GetComponentsInChildren<Component>(true).FirstOrDefault(k.IsInstanceOfType) ?? throw new Exception("no " + k.Name + " here");
				if (k.GetMethod(method, w.Length > 1 ? new[] { typeof(int) } : Type.EmptyTypes) == null) throw new Exception("no method " + w[0]);
				return new Events.UnityEvent { target = target, method = method, args = w.Length > 1 ? new object[] { int.Parse(w[1]) } : null };
			}
			if (t.IsEnum) return Enum.Parse(t, v);
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		static GameObject Child(GameObject g, string name)
		{
			foreach (var k in g.t.kids) if (string.Equals(k.go.nm, name, StringComparison.OrdinalIgnoreCase)) return k.go;
			var c = new GameObject(name);
			c.t.SetParent(g.t, false);
			return c;
		}

		// What Unity would have in a serialized field: a child carrying the component, an empty child, or a blank asset, named after the field
		// (a child of that name, in any case, is taken if there is one).
		static object Blank(Type t, string name, GameObject g)
		{
			if (t == typeof(GameObject)) return Child(g, name);
			if (typeof(Component).IsAssignableFrom(t)) { var c = Child(g, name); return c.Get(t) ?? c.Add(t); }
			if (typeof(Object).IsAssignableFrom(t)) { var a = (Object)Activator.CreateInstance(t, true); a.nm = name; return a; }
			return t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t, true);
		}

		// A field whose type is already on the path points at the nearest one, as a child's link back to its parent would.
		static Component Up(GameObject g, Type t)
		{
			for (var x = g.t; x != null; x = x.p) if (x.go.Get(t) is Component k) return k;
			return null;
		}

		// Blanks for the game components' serialized fields left null, once per type along a path.
		static void Fill(GameObject g, List<Type> up)
		{
			var here = new List<Type>(up);
			foreach (var c in g.cs) if (c.GetType().Assembly != typeof(Object).Assembly) here.Add(c.GetType());
			foreach (var c in g.cs.ToArray())
				for (var t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (var f in t.GetFields(Engine.All))
					{
						var ft = f.FieldType;
						if (!Engine.Serialized(f) || none.Contains((c, f.Name)) || f.GetValue(c) is object v && !(v is Object o && !o)) continue;
						if (ft.IsArray || ft.IsGenericType) f.SetValue(c, Blank(ft, f.Name, g));
						else if (typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract)
							f.SetValue(c, here.Exists(ft.IsAssignableFrom) ? Up(g, ft) : Blank(ft, f.Name, g));
					}
			foreach (var k in g.t.kids.ToArray()) Fill(k.go, here);
		}
	}
}
