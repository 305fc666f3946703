/*
 * Maps the character XML, rooted at <xml> with a <Characters> list of <Character> entries, to and
 * from _StoryCharacterData objects. Save writes a file, Load reads the XML/character resource, and
 * LoadFromText parses a string.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

//XML FILE READ CLASS
[XmlRoot("xml")]
public class CharacterContainer {
	
	[XmlArray("Characters"), XmlArrayItem("Character")]
	public List<_StoryCharacterData> storyCharacter = new List<_StoryCharacterData>();

	public void Save(string path) {
		System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(CharacterContainer));
		// FileMode.Create overwrites any existing file at path.
		using(FileStream stream = new FileStream(path, FileMode.Create)) {
			s.Serialize(stream, this);
		}
	}
	
	public static CharacterContainer Load(string path) {
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(CharacterContainer));
		TextAsset _xml = Resources.Load<TextAsset>("XML/character");
		StringReader reader = new StringReader(_xml.text);
		return serializer.Deserialize(reader) as CharacterContainer;
	}

	public static CharacterContainer LoadFromText(string text) {
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(CharacterContainer));
		XmlReaderSettings settings = new XmlReaderSettings();
		// A null resolver keeps the reader from fetching external entities or DTDs while parsing.
		settings.XmlResolver = null;
		return serializer.Deserialize(XmlReader.Create(new StringReader(text), settings)) as CharacterContainer;
	}
}
