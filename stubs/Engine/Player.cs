// Stand-in for Unity's player and a finger on the screen (UnityEngine), for running Sonny's scripts without the engine: text commands in, what is on screen out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Player
	{
		class Entry { internal Component c; internal MethodInfo m; internal string label; }

		static readonly StringWriter o = new StringWriter();
		static readonly HashSet<string> said = new HashSet<string>();
		static readonly string[] messages = { "Awake", "Start", "Update", "OnDestroy", "OnGUI", "OnEnable", "OnDisable", "LateUpdate", "FixedUpdate" };
		static List<Entry> last;

		public static bool HasQuit { get; internal set; }

		internal static void Say(string line) { o.WriteLine(line); }
		internal static void Error(string s) { if (said.Add(s)) Say("[error] " + s); }

		public static void Boot(string resourcesDir = null, string firstScene = null)
		{
			o.GetStringBuilder().Clear();
			said.Clear();
			Engine.Reset(resourcesDir ?? Path.Combine(AppContext.BaseDirectory, "Resources"));
			HasQuit = false;
			last = null;
			Engine.LoadNow(firstScene ?? Resources.first);
			Settle(10);
		}

		public static void RunConsole(TextReader input, TextWriter output)
		{
			output.Write(Execute(""));
			string line;
			while (!HasQuit && (line = input.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				output.WriteLine("> " + line);
				output.Write(Execute(line));
				output.Flush();
			}
			if (!HasQuit) Application.Quit();
		}

		public static string Execute(string command)
		{
			said.Clear();
			var w = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			try { if (w.Length > 0 && w[0][0] != '#') Do(w); }
			catch (Exception e) { Say("[error] " + e.Message); }
			var s = o.ToString();
			o.GetStringBuilder().Clear();
			return s;
		}

		static void Do(string[] w)
		{
			if (w[0] == "look") { Look(); return; }
			if (w[0] == "quit") { Say("quit"); Application.Quit(); return; }
			var before = Shown();
			if (w[0] == "press") Press(w);
			else if (w[0] == "key") { Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Say("key " + w[1]); Settle(30); }
			else if (w[0] == "wait") { Say("waited " + w[1] + " s"); Settle((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 60)); }
			else throw new Exception("unknown command " + w[0] + " (look, press N, press Type.Method [int], key escape, wait S, quit)");
			var after = Shown();
			if (after[0] != before[0]) Say(after[0]);
			foreach (var l in after.Skip(1)) if (!before.Contains(l)) Say(l);
		}

		// Runs n frames, then on while a scene load is pending, and 30 frames past the last load.
		static void Settle(int n)
		{
			// Frames here are counted, not timed: "wait 0.5" runs 30 frames. Unity advances frames
			// on the real clock.
			for (int i = 0, cap = 600; i < n || Engine.pend != null && cap-- > 0; i++)
			{
				int loads = Engine.loads;
				Engine.Frame();
				if (Engine.loads != loads) n = Math.Max(n, i + 30);
			}
		}

		static string Path_(GameObject g) { var t = g.transform; return t.parent == null ? g.name : Path_(t.parent.gameObject) + "/" + g.name; }
		static string Line(string s) { return s.Replace("\n", "\\n"); }

		// "scene: X", then "path: text" for every text on screen, then "music: ...".
		static List<string> Shown()
		{
			var l = new List<string> { "scene: " + Engine.scene };
			var music = new List<string>();
			foreach (var g in Engine.Live())
				foreach (var c in g.cs)
				{
					if (c is Text t && t.enabled && t.text != "") l.Add(Path_(g) + ": " + Line(t.text));
					if (c is tk2dTextMesh m && m.enabled && m.text != "") l.Add(Path_(g) + ": " + Line(m.text));
					if (c is AudioSource a && a.enabled && a.loop && a.isPlaying && a.clip) music.Add(a.clip.name);
				}
			l.Add("music: " + (music.Count > 0 ? string.Join(", ", music) : "none"));
			return l;
		}

		static void Look()
		{
			foreach (var l in Shown()) Say(l);
			last = Entries();
			for (int i = 0; i < last.Count; i++) Say(i + 1 + ". " + last[i].label);
		}

		static bool Usable(Component c) { return c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy && !(c.GetType().GetField("isLocked")?.GetValue(c) is true) && !(c.GetType().GetProperty("CanInteract")?.GetValue(c) is false); }

		// The call that the scene table set on a button, if any.
		static Events.UnityEvent Call(Component c)
		{
			return c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.GetValue(c)).OfType<Events.UnityEvent>().FirstOrDefault(e => e.target);
		}

		// The handlers that buttons call through a UnityEvent set in the scene table, and whether one of those buttons is usable.
		static Dictionary<(Object, string), bool> Wired()
		{
			var d = new Dictionary<(Object, string), bool>();
			foreach (var r in Engine.roots)
				foreach (var c in r.go.GetComponentsInChildren<Component>(true))
					if (Call(c) is Events.UnityEvent e)
						d[(e.target, e.method)] = d.TryGetValue((e.target, e.method), out bool u) && u || Usable(c);
			return d;
		}

		// Usable buttons (enabled IPointerClickHandlers, not locked) with their label and what the scene wired them to, then the public handlers
		// that each game script declares itself, on active objects of the scene table or a prefab that carry no unusable button (an object that the game's
		// code makes itself, such as AdmobManager's, has no button in Unity); a handler that buttons stand for is offered only through them.
		static List<Entry> Entries(bool all = false)
		{
			var l = new List<Entry>();
			var live = Engine.Live();
			var wired = Wired();
			foreach (var g in live)
				foreach (var c in g.cs)
					if (c is IPointerClickHandler && Usable(c))
					{
						var t = g.GetComponentsInChildren<Text>().FirstOrDefault(x => x.enabled && x.text != "");
						var e = Call(c);
						l.Add(new Entry { c = c, label = (t != null ? Line(t.text) : g.name) + " [" + Path_(g) + "]" + (e != null ? " -> " + e.target.GetType().Name + "." + e.method : "") });
					}
			foreach (var g in live.Where(x => !x.byCode && !x.cs.Exists(b => b is IPointerClickHandler && !Usable(b))))
				foreach (var c in g.cs)
					if (c is MonoBehaviour && c.GetType().Assembly != typeof(Object).Assembly)
						foreach (var m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
						{
							var p = m.GetParameters();
							if (m.ReturnType == typeof(void) && (!wired.TryGetValue((c, m.Name), out bool u) || all && u) && !m.IsSpecialName && !m.IsGenericMethodDefinition && m.DeclaringType == c.GetType() && m.GetBaseDefinition() == m && (m.Name.StartsWith("On") || !Handed(m) && (all || !Called(m))) && !messages.Contains(m.Name) && (p.Length == 0 || p.Length == 1 && p[0].ParameterType == typeof(int)))
								l.Add(new Entry { c = c, m = m, label = c.GetType().Name + "." + m.Name + (p.Length > 0 ? "(int)" : "") + " [" + Path_(g) + "]" });
						}
			return l;
		}

		// A button's handler (wired in the scene in Unity) is named On..., or is a public method that the game's code never calls: scan the IL for call/callvirt.
		static bool Called(MethodInfo m) { Scan(m.DeclaringType.Assembly); return called.Contains(m); }

		// Another method that the code hands on as a delegate (ldftn/ldvirtftn: to a popup's button, SetActionDelegate, an ad) is pressed only through the button that carries it.
		static bool Handed(MethodInfo m) { Scan(m.DeclaringType.Assembly); return handed.Contains(m); }

		static HashSet<MethodBase> called, handed;
		static void Scan(Assembly game)
		{
			if (called == null)
			{
				called = new HashSet<MethodBase>();
				handed = new HashSet<MethodBase>();
				foreach (var t in game.GetTypes())
					foreach (var b in t.GetMethods(Engine.All | BindingFlags.Static).Cast<MethodBase>().Concat(t.GetConstructors(Engine.All | BindingFlags.Static)))
					{
						var il = b.GetMethodBody()?.GetILAsByteArray();
						for (int i = 0; il != null && i + 5 < il.Length; i++)
						{
							var set = il[i] == 0x28 || il[i] == 0x6F ? called : il[i] == 0xFE && (il[i + 1] == 0x06 || il[i + 1] == 0x07) ? handed : null;
							int at = set == handed ? i + 2 : i + 1;
							if (set != null && (il[at + 3] == 0x06 || il[at + 3] == 0x0A || il[at + 3] == 0x2B))
								try { set.Add(t.Module.ResolveMethod(BitConverter.ToInt32(il, at), t.IsGenericType ? t.GetGenericArguments() : null, b.IsGenericMethod ? b.GetGenericArguments() : null)); } catch (Exception) { }
						}
					}
			}
		}

		static bool Is(Type t, string name) { return t != null && (t.Name == name || Is(t.BaseType, name)); }

		static void Press(string[] w)
		{
			Entry e;
			if (int.TryParse(w[1], out int n))
			{
				var l = last ?? Entries();
				if (n < 1 || n > l.Count) throw new Exception("no entry " + n + " in the last look");
				e = l[n - 1];
			}
			else
			{
				var p = w[1].Split('.');
				e = Entries(true).FirstOrDefault(x => x.m != null && x.m.Name == p[p.Length - 1] && Is(x.c.GetType(), p[0]) && x.m.GetParameters().Length == (w.Length > 2 ? 1 : 0))
					?? throw new Exception("no handler " + w[1] + " on screen");
			}
			if (!e.c || !e.c.gameObject.activeInHierarchy || e.m == null && !Usable(e.c)) throw new Exception(w[1] + " is no longer on screen (look again)");
			Say("pressed " + e.label);
			try
			{
				// OnPointerClick is called directly on the component. In Unity the EventSystem
				// delivers a click only to what its raycast hits, so an overlay covering the
				// button does not block it here.
				if (e.m == null) ((IPointerClickHandler)e.c).OnPointerClick(new PointerEventData());
				else e.m.Invoke(e.c, e.m.GetParameters().Length > 0 ? new object[] { w.Length > 2 ? int.Parse(w[2]) : 0 } : null);
			}
			catch (Exception x) { Engine.Err(x); }
			Settle(30);
		}
	}
}
