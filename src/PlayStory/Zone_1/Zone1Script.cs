/*
 * Builds the zone's StoryScript objects from the XML script resource. Initialize creates one
 * script per chapter and turns each conversation line into an entry chosen by its script_type,
 * looking up speakers by id through GetCharacterData. GetCharacterData loads the character XML
 * once and caches one StoryCharacter per UID in _CharDict, so repeated lines share the same
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;


public class Zone1Script : CoreScript {
	//STORY CHARACTERS

	public static StoryCharacter storyCharacter = new StoryCharacter(string.Empty, string.Empty, StoryScript.Align.Right);
	public static _StoryCharacterData characterData = new _StoryCharacterData();

	public static Dictionary<string, StoryCharacter> _CharDict = new Dictionary<string, StoryCharacter>();

	private static CharacterContainer characterContainer;

	public static StoryCharacter GetCharacterData(string id) {
		if(characterContainer == null) {
			characterContainer = CharacterContainer.Load("character");
		}
		StoryCharacter character = null;
		_StoryCharacterData characterData = null;
		// The loop does not stop early, so when several entries share a UID the last one wins; an
		// unknown id returns null.
		foreach(_StoryCharacterData data in characterContainer.storyCharacter) {
			if (data.UID == id) {
				characterData = data;
			}
		}
		if (characterData != null) {
			if (!_CharDict.ContainsKey (characterData.UID)) {
				_CharDict [characterData.UID] = new StoryCharacter(characterData.name, characterData.icon, characterData.align, characterData.IDS);
			}
			character = _CharDict[characterData.UID];
		}
		return character;
	}
	
	static Dictionary<string, int> fo;

	public static void Initialize() {
		// Changes the inherited shared tag, so every UID generated from here on is "Z1_" followed
		// by the next value of the shared counter.
		scriptTag = "Z1_";
		ScriptContainer scriptContainer = ScriptContainer.Load("script");
		int ActTest = (0);
		foreach(_StoryScriptData data in scriptContainer.storyScript){
			// The chapter name becomes its UID, and an empty name falls back to a generated one.
			CreateScript(data.name);
			foreach (ConversationData line in data.conversationData) {
				// SetSpeaker lines and any script_type not listed here add nothing.
				switch (line.script_type){
				case ("Dialogue"):
					// A character_id of "-1" marks a line without a speaker, which StoryScript
					// colors as an action line.
					if (line.character_id != "-1"){
						storyCharacter = GetCharacterData(line.character_id);
						script.Add(storyCharacter, line.conversation);

					}else {
						script.Add(null, line.conversation);	
					}
					break;
				case ("Narration"):
						script.Add(line.conversation);
						break;
				case ("Header"):
						// header_number must parse as an integer, or int.Parse throws and stops
						// the load.
						script.AddHeader(line.conversation, (int.Parse(line.header_number)));
						break;
				case ("SetSpeaker"):
						break;
				case ("Die"):
						storyCharacter = GetCharacterData(line.character_id);
						script.Die(storyCharacter, line.conversation);
						break;
				case ("JoinParty"):
						storyCharacter = GetCharacterData(line.character_id);
						script.JoinParty(storyCharacter.IDS);
						break;
				case ("LeaveParty"):
						storyCharacter = GetCharacterData(line.character_id);
						script.LeaveParty(storyCharacter.IDS);
						break;
				case ("EndCombat"):
						script.EndCombat();
						break;
				case ("Tutorial"):
						script.AddTutorial (line.conversation);
						break;
				case ("SelectClass"):
						script.AddClassSelect();
						break;
				case("ExitSpeaker"):
						Debug.Log ("ExitSpeaker: " + line.align);
						// Any align other than "Left" exits the right speaker.
						if (line.align == "Left"){
							script.ExitSpeaker(StoryScript.Align.Left);	
						}else{
							script.ExitSpeaker (StoryScript.Align.Right);	
						}
						break;
				}
			}
		}
	}
}
