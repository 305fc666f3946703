/*
 * Holds the story characters and the script being built as static state shared with subclasses.
 * CreateScript makes a new StoryScript the current one and registers it in the StoryPool list and
 * dictionary.
 */
using UnityEngine;

public class CoreScript {
	protected static StoryCharacter Sonny;
	protected static StoryCharacter Darkara;
	protected static StoryCharacter Zarion;
	protected static StoryCharacter ZPCI;
	protected static StoryScript script;
	protected static int scriptIndex = 0;

	public static void CreateCharacters() {
		Sonny = new StoryCharacter("Sonny", "UnitSonny2", StoryScript.Align.Left);
		Darkara = new StoryCharacter("Darkara", "UnitZPCI", StoryScript.Align.Left);
		Zarion = new StoryCharacter("Zarion", "Unit7", StoryScript.Align.Right);
		ZPCI = new StoryCharacter("ZPCI Elite", "UnitZPCI2", StoryScript.Align.Right);
	}

	protected static string scriptTag = "Z0_";
	/// <summary>
	/// Each read bumps the counter, so the first generated UID is "Z0_1" and the next is "Z0_2".
	/// </summary>
	private static string ScriptUID { get { scriptIndex++; return scriptTag + scriptIndex; } }

	protected static StoryScript CreateScript(string UID = "") {
		script = new StoryScript();
		// An empty UID gets a generated one, and a UID already in scriptDic makes Dictionary.Add
		// throw.
		script.UID = UID == string.Empty ? ScriptUID : UID;
		KJSingleton<StoryPool>.Singleton.scriptList.Add(script);
		KJSingleton<StoryPool>.Singleton.scriptDic.Add(script.UID, script);
		return script;
	}
}
