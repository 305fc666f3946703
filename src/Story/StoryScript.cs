/*
 * Holds one story script as an ordered list of StoryDialogue entries, which the Add and action
 * methods append to, setting the entry's type, speaker, text and text color. Dialogue with a
 * speaker is black, dialogue without one is grey, and narration and headers are white; action
 * entries set logAction instead. AutoSetAlign, FirstLeft and FirstRight read the finished list to
 * decide which characters stand on which side.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryScript {
	public enum Align {
		Auto,
		Left,
		Right
	}

	public float lastTime = 0;

	public string UID = string.Empty;
	public List<StoryDialogue> dialogueList = new List<StoryDialogue>();

	public void TimeTest(string label) {
		// Records the current real time in lastTime.
		lastTime = Time.realtimeSinceStartup;
	}

	private Color defaultColor = new Color(0, 0, 0, 1);
	private Color narrationColor = new Color(1, 1, 1, 1);
	private Color itemColor = new Color(0, 0.1f, 0.3f, 1);
	private Color actionColor = new Color(0.5f, 0.5f, 0.5f, 1);

	public void Add(StoryCharacter character, string line) {
		StoryDialogue dialogue = new StoryDialogue();
		dialogue.type = StoryDialogue.Type.Dialogue;
		dialogue.character = character;
		dialogue.line = line;
		dialogue.lineColor = character == null ? actionColor : defaultColor;
		dialogueList.Add(dialogue);
	}

	public void Add(string narrationLine) {
		StoryDialogue dialogue = new StoryDialogue();
		dialogue.type = StoryDialogue.Type.Narration;

		dialogue.character = null;
		dialogue.line = narrationLine;
		dialogue.lineColor = narrationColor;
		dialogueList.Add(dialogue);
	}

	/// <summary>
	/// chapter stays -1 when no chapter number is given.
	/// </summary>
	public void AddHeader(string headerLine, int chapter = -1) {
		StoryDialogue dialogue = new StoryDialogue();
		dialogue.type = StoryDialogue.Type.Header;

		dialogue.character = null;
		dialogue.line = headerLine;
		dialogue.chapter = chapter;
		dialogue.lineColor = narrationColor;
		dialogueList.Add(dialogue);
	}

	/// <summary>
	/// Stores only the side, in a SetSpeaker entry that has no character.
	/// </summary>
	public void ExitSpeaker(Align align = Align.Left) {
		StoryDialogue dialogue = new StoryDialogue();
		dialogue.type = StoryDialogue.Type.SetSpeaker;
		dialogue.character = null;
		dialogue.align = align;
		dialogueList.Add(dialogue);
	}

	public void Die(StoryCharacter character, string line) {
		StoryDialogue dialogue = new StoryDialogue();
		dialogue.type = StoryDialogue.Type.Die;
		dialogue.character = character;
		dialogue.line = line;
		dialogue.lineColor = defaultColor;
		dialogueList.Add(dialogue);
	}

	/// <summary>
	/// Appends the action entry that carries the UID, then a speakerless dialogue line that names
	/// the unit. The UID must be a key in the UnitPool dictionary, or the indexer throws
	/// KeyNotFoundException before the second entry is added.
	/// </summary>
	public void JoinParty(string UID) {
		var sd = new StoryDialogue();
		sd.type = StoryDialogue.Type.JoinParty;
		sd.character = null;
		sd.line = UID;
		sd.logAction = true;
		dialogueList.Add(sd);

		string name = KJSingleton<UnitPool>.Singleton.unitDic[UID].name;
		Add(null, name + " has joined the party.");
	}

	public void LeaveParty(string UID) {
		var sd = new StoryDialogue();
		sd.type = StoryDialogue.Type.LeaveParty;
		sd.character = null;
		sd.line = UID;
		sd.logAction = true;
		dialogueList.Add(sd);

		string name = KJSingleton<UnitPool>.Singleton.unitDic[UID].name;
		Add(null, name + " has left the party.");
	}

	public void EndCombat() {
		var sd = new StoryDialogue();
		sd.type = StoryDialogue.Type.EndCombat;
		sd.character = null;
		sd.logAction = true;
		dialogueList.Add(sd);
	}

	public void AddTutorial(string line) {
		var sd = new StoryDialogue();
		sd.type = StoryDialogue.Type.Tutorial;
		sd.character = null;
		sd.line = line;
		sd.logAction = true;
		dialogueList.Add(sd);
	}

	public void AddClassSelect() {
		var sd = new StoryDialogue();
		sd.type = StoryDialogue.Type.SelectClass;
		sd.logAction = true;
		dialogueList.Add(sd);
	}

	/// <summary>
	/// Scans from the start and gives up at the first narration entry, returning the first speaker
	/// before it whose TempAlign is Left.
	/// </summary>
	public StoryCharacter FirstLeft {
		get {
			for(int i = 0; i < dialogueList.Count; i++) {
				var sd = dialogueList[i];

				if(sd.type == StoryDialogue.Type.Narration) {
					return null;
				} else if(sd.character != null && sd.character.TempAlign == Align.Left) {
					return sd.character;
				}
			}

			return null;
		}
	}

	/// <summary>
	/// Resets every speaker's TempAlign to Auto, then collects up to two distinct speakers for each
	/// fixed side. A third distinct speaker on either side sets stopLogic and leaves every speaker
	/// at Auto. Otherwise, with two left speakers and no right one, one of them moves right: for
	/// Darkara then Sonny, Darkara moves, and for Sonny then Darkara, Darkara moves as well. With
	/// two right speakers and no left one, the second right speaker moves left.
	/// </summary>
	public void AutoSetAlign() {
		var left1 = null as StoryCharacter;
		var left2 = null as StoryCharacter;
		var right1 = null as StoryCharacter;
		var right2 = null as StoryCharacter;

		var stopLogic = false;

		for(int i = 0; i < dialogueList.Count; i++) {
			var sd = dialogueList[i];
			if(sd.character != null) {
				sd.character.TempAlign = Align.Auto;

				if(sd.character.align == StoryScript.Align.Left) {
					if(left1 == null) {
						left1 = sd.character;
					} else if(left2 == null && sd.character != left1) {
						left2 = sd.character;
					}

					if(left1 != null && left2 != null) {
						if(sd.character != left1 && sd.character != left2) {
							stopLogic = true;
						}
					}
				}

				if(sd.character.align == StoryScript.Align.Right) {
					if(right1 == null) {
						right1 = sd.character;
					} else if(right2 == null && sd.character != right1) {
						right2 = sd.character;
					}

					if(right1 != null && right2 != null) {
						if(sd.character != right1 && sd.character != right2) {
							stopLogic = true;
						}
					}
				}
			}
		}

		if(!stopLogic) {
			if(right1 == null && left2 != null) {
				if(left2.name == "Sonny") {
					left1.TempAlign = Align.Right;
				} else {
					left2.TempAlign = Align.Right;
				}
			}

			if(left1 == null && right2 != null) {
				right2.TempAlign = Align.Left;
			}
		}
	}

	/// <summary>
	/// Works like FirstLeft, but matches TempAlign Right.
	/// </summary>
	public StoryCharacter FirstRight {
		get {
			for(int i = 0; i < dialogueList.Count; i++) {
				var sd = dialogueList[i];

				if(sd.type == StoryDialogue.Type.Narration) {
					return null;
				} else if(sd.character != null && sd.character.TempAlign == Align.Right) {
					return sd.character;
				}
			}

			return null;
		}
	}
	
	public int Length {
		get { return dialogueList.Count; }
	}
}
