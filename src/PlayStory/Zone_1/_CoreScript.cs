/*
 * Keeps its own copy of the static script-building state, with a separate counter and tag.
 * CreateScript always uses a generated UID and registers the script in the StoryPool.
 */
using UnityEngine;
using System.Collections.Generic;

public class _CoreScript {
	protected static _StoryCharacterData Sonny;
	protected static _StoryCharacterData Darkara;
	protected static _StoryCharacterData Zarion;
	protected static _StoryCharacterData ZPCI;
	protected static StoryScript script;
	protected static int scriptIndex = 0;

	/// <summary>
	/// These instance collections are separate from the StoryPool's scriptDic and are not filled
	/// here.
	/// </summary>
	public Dictionary<string, StoryScript> scriptDic = new Dictionary<string, StoryScript>();
	public List<StoryCharacter> storyCharacter = new List<StoryCharacter>();

	public static void CreateCharacters() {
	}

	protected static string scriptTag = "Z0_";
	private static string ScriptUID { get { scriptIndex++; return scriptTag + scriptIndex; } }

	protected static StoryScript CreateScript() {
		script = new StoryScript();
		script.UID = ScriptUID;
		KJSingleton<StoryPool>.Singleton.scriptList.Add(script);
		KJSingleton<StoryPool>.Singleton.scriptDic.Add(script.UID, script);
		return script;
	}
}
