/*
 * Defines story data: characters with a default and a temporary alignment, and dialogue entries
 * typed as either shown lines or actions. A singleton, on initialization, creates the characters
 * and then the zone 1 script.
 */
using UnityEngine; 
using System.Collections.Generic;

public class StoryCharacter
{
	public string icon;
	public string name;
	public string IDS;
	public StoryScript.Align align = StoryScript.Align.Right;
	public StoryScript.Align tempAlign;
	
	public StoryCharacter(string name = "", string icon = "", StoryScript.Align align = StoryScript.Align.Right, string ids = "")
	{
		this.name = name;
		this.icon = icon;
		this.align = align;
		IDS = ids;
	}
	
	public StoryScript.Align TempAlign
	{
		get
		{
			// A temporary alignment of Auto falls back to the character's default align.
			if(tempAlign == StoryScript.Align.Auto)
				return align;
			return tempAlign;
		}
		set{ tempAlign = value;}
	}
	
}

public class StoryDialogue
{
	public enum Type
	{
		Dialogue,
		Narration,
		Header,
		SetSpeaker,
		Die,
		JoinParty,
		LeaveParty,
		EndCombat,
		Tutorial,
		SelectClass
	};

	public Type type;
	
	public int chapter = -1;
	
	public StoryCharacter character;
	
	public string line;
	
	public StoryScript.Align align;
	
	/// <summary>
	/// Lines default to opaque white.
	/// </summary>
	public Color lineColor = new Color(1f,1f,1f,1f);

    public bool logAction;
	
	public bool isAction
	{
		get
		{
            // Dialogue, Narration, Header and Die count as shown lines. Every other type, such as
            // SetSpeaker or JoinParty, is an action.
            if (type == Type.Dialogue ||
			    type == Type.Narration ||
			    type == Type.Header ||
			    type == Type.Die)
            {
				return false;
            }
			else
			{
				return true;
			}
		}
	}
}


public class StoryPool : KJSingleton<StoryPool>
{
	private StoryScript script;
	private StoryCharacter character;
	
	public Dictionary<string, StoryScript> scriptDic = new Dictionary<string, StoryScript>();
	public List<StoryScript> scriptList = new List<StoryScript>();
	
	protected override void OnInitialize()
	{
		CoreScript.CreateCharacters();
		
		Zone1Script.Initialize();
	}
}
