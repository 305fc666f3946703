/*
 * Defines the shapes read from the script and character XML: a <chapters> list in which each
 * chapter is a named list of conversation lines, plus the character entries. ScriptContainer saves
 * to a file, loads from the XML/script resource, or parses a string, in the same way as
 * CharacterContainer.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

//INFORMATION FROM THE SCRIPT XML FILE
public class _StoryScriptData {
	
	public string id;
	
	public string name;
	
	[XmlArray("ConversationData"), XmlArrayItem("Conversation")]
	public List<ConversationData> conversationData = new List<ConversationData>();
}

//INFORMATION FROM THE CHARACTER XML FILE
public class _StoryCharacterData {
		
	public string UID;
		
	public string IDS;
		
	public string name;
			
	public string icon;

	/// <summary>
	/// Stays Right when a character entry has no align element, since the deserializer keeps the
	/// initializer's value.
	/// </summary>
	public StoryScript.Align align = StoryScript.Align.Right;
}

/// <summary>
/// Every field is kept as text. script_type selects the story action, header_number must hold an
/// integer for Header lines, and align is compared with "Left".
/// </summary>
public class ConversationData {
	public string id;
	public string character_id;
	public string character_name;
	public string conversation;
	public string script_type;
	public string header_number;
	public string align;
}

//XML FILE READ CLASS
[XmlRoot("xml")]
public class ScriptContainer {
	
	[XmlArray("chapters"), XmlArrayItem("chapter")]
	public List<_StoryScriptData> storyScript = new List<_StoryScriptData>();
	//Save Script
	public void Save(string path) {
		System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(ScriptContainer));
		// Overwrites any existing file at path.
		using(FileStream stream = new FileStream(path, FileMode.Create)) {
			s.Serialize(stream, this);
		}
	}

	public static ScriptContainer Load(string path) {
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ScriptContainer));
		TextAsset _xml = Resources.Load<TextAsset>("XML/script");
		StringReader reader = new StringReader(_xml.text);
		return serializer.Deserialize(reader) as ScriptContainer;
	}

	//Load the script from Xml Text
	public static ScriptContainer LoadFromText(string text) {
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ScriptContainer));
		XmlReaderSettings settings = new XmlReaderSettings();
		settings.XmlResolver = null;
		return serializer.Deserialize(XmlReader.Create(new StringReader(text), settings)) as ScriptContainer;
	}
}
