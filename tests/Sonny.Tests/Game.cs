using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

// Drives the console player in-process, from a fresh save folder and fresh singletons, as a new run of the program would start.
static class Game
{
	public static string SaveDir;

	public static string Boot(string scene = null, bool keepSave = false)
	{
		// A new empty folder is made each time, unless keepSave is set and a folder already
		// exists.
		if (!keepSave || SaveDir == null)
		{
			SaveDir = Path.Combine(Path.GetTempPath(), "sonny-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(SaveDir);
		}
		Environment.SetEnvironmentVariable("SONNY_DATA", SaveDir);
		// Cleared before Player.Boot so no timer, input lock, pause or singleton carries over from
		// an earlier test.
		ClearStatics();
		Player.Boot(null, scene);
		return Player.Execute("look");
	}

	// A profile that the game's own code saved in slot 1, then a new run of the program, continued from the title to that slot.
	public static string Continue(Action<Profile> setup)
	{
		Boot();
		setup(Profile.Singleton);
		Profile.Singleton.Save();
		// Flushed so the second Boot, which keeps the same folder, reads this save.
		PlayerPrefs.Save();
		Boot(null, true);
		return Do("press SplashScene.OnPress", "wait 1", "press SaveLoadPlate.OnPress", "wait 1", "look");
	}

	// Presses the nth entry of the screen with this label (e.g. "Learn" or "PartyPlate.OnPartyPress"), then lets a second pass.
	public static string Tap(string entry, int nth = 0)
	{
		// Screen lines read "N. label [". ElementAt throws when fewer than nth + 1 lines match.
		var line = Do("look").Split('\n').Where(l => Regex.IsMatch(l, @"^\d+\. " + Regex.Escape(entry) + " \\[")).ElementAt(nth);
		return Do("press " + line.Substring(0, line.IndexOf('.')), "wait 1");
	}

	public static string Do(params string[] commands)
	{
		return string.Concat(commands.Select(c => Player.Execute(c)));
	}

	static void ClearStatics()
	{
		KJInput.Unlock();
		KJTime.RemoveAll();
		foreach (KJTime.TimeSpaceType s in Enum.GetValues(typeof(KJTime.TimeSpaceType)))
			KJTime.Resume(s);
		var types = typeof(Profile).Assembly.GetTypes();
		foreach (var t in types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null))
		{
			Type s;
			// MakeGenericType throws ArgumentException when t breaks KJSingleton's constraints,
			// and such types are skipped.
			try { s = typeof(KJSingleton<>).MakeGenericType(t); } catch (ArgumentException) { continue; }
			s.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
		foreach (var t in types.Where(t => !t.ContainsGenericParameters))
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsInitOnly && !f.IsLiteral && !f.FieldType.IsValueType && (f.FieldType == t || f.Name.ToLower().Contains("singleton")))
					f.SetValue(null, null);
		typeof(DataController).GetField("profileKey", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "SN1_"); // as a new run starts
	}
}
