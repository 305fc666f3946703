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
		scriptTag = "Z1_";
		ScriptContainer scriptContainer = ScriptContainer.Load("script");
		int ActTest = (0);
		foreach(_StoryScriptData data in scriptContainer.storyScript){
			CreateScript(data.name);
			foreach (ConversationData data2 in data.conversationData) {
				switch (data2.script_type){
				case ("Dialogue"):
					if (data2.character_id != "-1"){
						storyCharacter = GetCharacterData(data2.character_id);
						script.Add(storyCharacter, data2.conversation);

					}else {
						script.Add(null, data2.conversation);	
					}
					break;
				case ("Narration"):
						script.Add(data2.conversation);
						break;
				case ("Header"):
						script.AddHeader(data2.conversation, (int.Parse(data2.header_number)));
						break;
				case ("SetSpeaker"):
						break;
				case ("Die"):
						storyCharacter = GetCharacterData(data2.character_id);
						script.Die(storyCharacter, data2.conversation);
						break;
				case ("JoinParty"):
						storyCharacter = GetCharacterData(data2.character_id);
						script.JoinParty(storyCharacter.IDS);
						break;
				case ("LeaveParty"):
						storyCharacter = GetCharacterData(data2.character_id);
						script.LeaveParty(storyCharacter.IDS);
						break;
				case ("EndCombat"):
						script.EndCombat();
						break;
				case ("Tutorial"):
						script.AddTutorial (data2.conversation);
						break;
				case ("SelectClass"):
						script.AddClassSelect();
						break;
				case("ExitSpeaker"):
						Debug.Log ("ExitSpeaker: " + data2.align);
						if (data2.align == "Left"){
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
