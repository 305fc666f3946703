/*
 * Plays a story script inside a popup, running action entries at once and displaying dialogue,
 * death, narration and header entries. Deploy looks the script up by ID or takes it directly.
 * Calibrate resets the portraits, name plate and panels for the first entry and registers Run,
 * which types the current line out on each UI tick. Each OnPress advances through the entries, and
 * OnSkip runs the remaining logged actions silently. EndScript marks the story complete, closes
 * the popup and schedules the end callback, while the static Singleton points at the playing
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

public class StoryPopup : KJPopUpContent {
	[SerializeField] Text characterField;
	[SerializeField] Text dialogueField;
	[SerializeField] VStoryCharacter charIconL;
	[SerializeField] VStoryCharacter charIconR;
	[SerializeField] GameObject namePlate;
	[SerializeField] GameObject blinker;
	[SerializeField] GameObject dialogueHolder;
	[SerializeField] GameObject narrationBlinker;
	[SerializeField] VNarrationHolder narrationHolder;
	[SerializeField] GameObject speechHolder;
	[SerializeField] Image speechPanel;

	/// <summary>
	/// Types the current line out step by step. Run copies its CurrentText into the field, and its
	/// end delegate shows the blinker.
	/// </summary>
	KJStringSequence stringSeq = new KJStringSequence();
	
	Ability ability;

	/// <summary>
	/// Sound started by an '@' tag in the current line; it is stopped on every advance, skip and
	/// end.
	/// </summary>
	AudioSource audio;

	KJMenuButton button1;
	KJMenuButton button2;

	StoryScript script;
	StoryDialogue dialogue;

	/// <summary>
	/// Index of the next entry to run. It is incremented after each entry, so while a line is on
	/// screen it already points past that line.
	/// </summary>
	int dialogueIndex;

	bool isMax;

	/// <summary>
	/// Type of the last displayed entry. ExecuteDialogue compares it with the incoming type to open
	/// or close the dialogue panel, and Run uses it to decide whether to type into dialogueField.
	/// </summary>
	StoryDialogue.Type dialogueType;

	string dialogueLine;

	/// <summary>
	/// A SelectClass action can overwrite this mid-script.
	/// </summary>
	KJ.VoidDelegate onScriptEnd;

	KJTweenManager namePlateTM = new KJTweenManager();
	KJTweenManager dialogueHolderTM = new KJTweenManager();
	KJTweenManager narrationTM = new KJTweenManager();

	Blur blur;

	/// <summary>
	/// These offsets are mirrored by speaker side: a left speaker puts the name plate at -260 and
	/// the speech holder at -64, and a right speaker at +260 and +64.
	/// </summary>
	const float namePlateAnchor = 260;
	const float speechPlateAnchor = 64;
	const float speechPlateReducedLength = 1000;

	/// <summary>
	/// Current speaker; SetCharacter re-animates the name plate only when this changes.
	/// </summary>
	StoryCharacter character;
	bool isNamePlateShown;

	bool isNarrationShown;
	const float narrationFadeTime = 0.25f;

	void Awake() {
		
	}

	/// <summary>
	/// Set by Deploy and cleared by EndScript.
	/// </summary>
	public static StoryPopup Singleton;

	/// <summary>
	/// Empty or unknown IDs return null and open nothing.
	/// </summary>
	public static StoryPopup Deploy(string scriptUID, KJ.VoidDelegate onScriptEnd = null) {
		if (!string.IsNullOrEmpty(scriptUID) && KJSingleton<StoryPool>.Singleton.scriptDic.ContainsKey(scriptUID)) {
			return Deploy(KJSingleton<StoryPool>.Singleton.scriptDic[scriptUID], onScriptEnd);
		}
		return null;
	}

	/// <summary>
	/// Calibrate runs before KJPopUp.Deploy, so the first entry is already set up when the popup
	/// appears.
	/// </summary>
	public static StoryPopup Deploy(StoryScript script, KJ.VoidDelegate onScriptEnd = null) {
		if (script != null) {
			StoryPopup popUp = KJPopUp.GetNew<StoryPopup>("StoryPopup");

			popUp.Calibrate(script, onScriptEnd);
			KJPopUp.Deploy( popUp );
			Singleton = popUp;
			return popUp;
		}

		return null;
	}

	/// <summary>
	/// Portraits enter only when the first displayed entry is a dialogue; narration openings keep
	/// them out.
	/// </summary>
	public override void OnContentLoaded () {
		if (dialogueType == StoryDialogue.Type.Dialogue){
			charIconL.Enter(0.5f);
			charIconR.Enter(0.5f);
		}
	} 

	/// <summary>
	/// script.dialogueList needs at least one entry, because entry 0's type is read directly. The
	/// dialogue panel starts open or closed to match that type, and narration starts hidden.
	/// AdvanceDialogue then runs the first entries before Run is registered for typing.
	/// </summary>
	void Calibrate(StoryScript script, KJ.VoidDelegate onScriptEnd = null) {
		animationType = KJPopUp.AnimationType.UpSimple;
		blackerAlpha = 0.8f;

		this.onScriptEnd = onScriptEnd;

		// Blur is turned on for the popup's lifetime; EndScript turns it back off.
		blur = (UnityStandardAssets.ImageEffects.Blur) FindObjectOfType(typeof(UnityStandardAssets.ImageEffects.Blur));
		if (blur != null) {
			blur.enabled = true;
		}

		character = null;
		namePlate.transform.localScale = Vector3.zero;
		isNarrationShown = isNamePlateShown = false;

		script.AutoSetAlign();

		charIconL.Reset();
		charIconR.Reset();

		charIconL.Set( script.FirstLeft, false );
		charIconR.Set( script.FirstRight, false );

		stringSeq.SetDelegate(OnStringSeqEnd);

		this.script = script;

		dialogueIndex = 0;

		dialogueType = script.dialogueList[dialogueIndex].type;
		if (dialogueType == StoryDialogue.Type.Dialogue) {
			ShowDialogue(true);
		}
		else{
			HideDialogue(true);
		}
		HideNarration(true, false);

		AdvanceDialogue();

		KJTime.Add( KJTime.TimeSpaceType.UI, Run, gameObject );
	}
	
	/// <summary>
	/// Runs every remaining entry flagged logAction without display or typing, so flagged state
	/// changes still happen when skipping. Unflagged entries are dropped.
	/// </summary>
	void AutoExecuteScript() {
		StopAudio();
		while (dialogueIndex < script.dialogueList.Count) {
			dialogue = script.dialogueList[dialogueIndex];
			if (dialogue.logAction) {
				ExecuteAction(dialogue);
			}
			dialogueIndex++;
		}
	}

	void StopAudio() {
		if (audio != null) {
			audio.Stop();
		}
	}

	/// <summary>
	/// Strips trailing tags: text after the first '@' names a sound and text after the first '#'
	/// names music. Because '@' is handled first, "Hi#theme@click" plays sound "click" and music
	/// "theme", leaving "Hi". By contrast, "Hi@click#theme" yields the sound "click#theme" and no
	/// music.
	/// </summary>
	string Scan(string decodedLine) {
		string s = decodedLine;
		int indexOfTag;

		indexOfTag = s.IndexOf('@'); // this retrieves the sound tag
		if (indexOfTag != -1) {
			string audioName = s.Substring(indexOfTag + 1);
			s = s.Remove(indexOfTag);
			audio = KJCanary.PlaySoundEffect(audioName, false);
		}

		indexOfTag = s.IndexOf('#'); // this retrieves the music tag
		if (indexOfTag != -1) {
			string musicCanary = s.Substring(indexOfTag + 1);
			s = s.Remove(indexOfTag);
			KJCanary.PlayRenderedMusic(musicCanary);
		}
		return s;
	}

	/// <summary>
	/// Each call stops the previous sound, hides the blinker and plays a click, even for actions.
	/// Action entries recurse at once, so consecutive actions chain until a displayed entry or the
	/// end; for example, [SetSpeaker, JoinParty, Dialogue] all run on one press.
	/// </summary>
	void AdvanceDialogue() {
		StopAudio();
		HideBlinker();

		if (dialogueIndex == script.Length) {
			EndScript();
		}
		else {
			dialogue = script.dialogueList[dialogueIndex];

			KJCanary.PlaySoundEffect( "DialogueClick", false );

			if (dialogue.isAction) {
				ExecuteAction(dialogue);
			}
			else {
				ExecuteDialogue(dialogue);
			}

			// The index is incremented before the recursive call, so the recursion reads the
			// following entry.
			dialogueIndex++;
			if (dialogue.isAction) {
				AdvanceDialogue();
			}
		}
	}

	/// <summary>
	/// Display types match no case here and do nothing.
	/// </summary>
	void ExecuteAction (StoryDialogue dialogue) {
		switch( dialogue.type ) {
		case StoryDialogue.Type.SetSpeaker:
			Debug.Log("ExecuteAction");
			SetCharacter(dialogue.character, dialogue.align);
			break;

		case StoryDialogue.Type.JoinParty:
			Debug.Log(dialogue.line + " Character Joins Party");
			Profile.Singleton.unitManager.UnlockUnit(dialogue.line);
			break;

		case StoryDialogue.Type.LeaveParty:
			Debug.Log(dialogue.line + " Character Leaves Party");
			Profile.Singleton.unitManager.LockUnit(dialogue.line);
			break;

		case StoryDialogue.Type.EndCombat:
			Debug.Log("Force End Combat");
			CombatController.Singleton.ForceEndGame();
			break;

		case StoryDialogue.Type.SelectClass:
			Debug.Log("Select Class");
			Profile.Singleton.globalManager.MarkSelectClass();
			// This replaces any callback passed to Deploy, so the select-class scene opens when
			// the script ends.
			onScriptEnd = Profile.Singleton.globalManager.GoToSelectClassScene;
			break;

		case StoryDialogue.Type.Tutorial:
			KJSingleton<TutorialController>.Singleton.StartTutorial(dialogue.line);
			break;
		}
	}

	/// <summary>
	/// The field is cleared first. The panel closes when moving from a dialogue or death entry to
	/// narration or a header. Tags are stripped before the line is typed or faded in.
	/// </summary>
	void ExecuteDialogue(StoryDialogue dialogue) {
		ResetDialogue();

		if (dialogueType == StoryDialogue.Type.Dialogue || dialogueType == StoryDialogue.Type.Die) {
			if (dialogue.type != StoryDialogue.Type.Dialogue && dialogue.type != StoryDialogue.Type.Die) {
				HideDialogue(false);
			}
		}

		dialogueLine = dialogue.line;
		if (!string.IsNullOrEmpty(dialogueLine)) {
			dialogueLine = Scan(dialogueLine);
		}

		switch (dialogue.type) {
		case StoryDialogue.Type.Dialogue:
			HideNarrationBlinker();
			if( dialogue.character == null) {
				HideNamePlate(false);
			}
			else {
				SetCharacter(dialogue.character);
			}
			dialogueField.color = dialogue.lineColor;
			stringSeq.Set(dialogueLine);

			if (isNarrationShown) {
				HideNarration(false, false);
			}

			// The panel and name plate open only when coming from narration or a header;
			// consecutive dialogue lines leave them open.
			if (dialogueType != dialogue.type && dialogueType != StoryDialogue.Type.Die) {
				ShowDialogue(false);
				ShowNamePlate();
			}
			break;

		case StoryDialogue.Type.Narration:
			SwitchNarration();
			break;

		case StoryDialogue.Type.Header:
			SwitchNarration();
			break;

		case StoryDialogue.Type.Die:
			SetCharacter(dialogue.character);
			dialogueField.color = dialogue.lineColor;
			stringSeq.Set(dialogueLine);

			if (dialogueType != StoryDialogue.Type.Dialogue && dialogueType != StoryDialogue.Type.Die) {
				ShowDialogue(false);
				ShowNamePlate();
			}

			if (isNarrationShown) {
				HideNarration(false, false);
			}

			// Death entries need a non-null character, whose align picks the portrait that plays
			// the death.
			if (dialogue.character.align == StoryScript.Align.Left){
				charIconL.Die();
			}
			else{
				charIconR.Die();
			}

			break;
		}
		// This is recorded last, so the checks above compare against the previous entry's type.
		dialogueType = dialogue.type;
	}

	void ResetDialogue() {
		dialogueField.text = string.Empty;
	}

	/// <summary>
	/// Auto resolves to the character's TempAlign, or to Left for no speaker. The speaking side is
	/// lightened and the other darkened, and a null speaker hides the name plate.
	/// </summary>
	void SetCharacter(StoryCharacter character, StoryScript.Align align = StoryScript.Align.Auto) {
		if (align == StoryScript.Align.Auto) {
			if( character != null) {
				align = character.TempAlign;
			}
			else {
				align = StoryScript.Align.Left;
			}
		}

		VStoryCharacter charIcon = ( align == StoryScript.Align.Left) ? charIconL : charIconR;
		VStoryCharacter darkIcon = ( align == StoryScript.Align.Left) ? charIconR : charIconL;

		charIcon.Set( character, true );
		if (character != null) {
			charIcon.Lighten();
			darkIcon.Darken();

			if( this.character != character) {
				this.character = character;
				SwitchNamePlate();
			}
		}
		else {
			HideNamePlate(false);
		}
	}

	void FastForward () {
		stringSeq.End();
		dialogueField.text = stringSeq.CurrentText;
	}

	/// <summary>
	/// Run is removed and the popup closed before onScriptEnd is scheduled through KJTime rather
	/// than called directly.
	/// </summary>
	void EndScript() {
		Singleton = null;
		charIconL.Exit(null, 0f);
		charIconR.Exit(null, 0f);
		Profile.Singleton.storyManager.CompleteStory(script.UID);
		StopAudio();
		KJTime.Remove( Run );
		KJPopUp.Close();

		if (blur != null) {
			blur.enabled = false;
		}

		if (onScriptEnd != null) {
			KJTime.Add(onScriptEnd, 0.2f, 1);
		}
	}

	/// <summary>
	/// Narration and header entries are not typed here; ShowNarration fades them in whole.
	/// </summary>
	void Run() {
		if( !stringSeq.isDone) {
			stringSeq.Step();
			switch (dialogueType) {
			case StoryDialogue.Type.Dialogue:
				dialogueField.text = stringSeq.CurrentText;
				break;
			case StoryDialogue.Type.Die:
				dialogueField.text = stringSeq.CurrentText;
				break;
			}
		}
	}

	void OnStringSeqEnd() {
		ShowBlinker();
	}


	/// <summary>
	/// Instant mode sets the scale directly, as Calibrate needs. Otherwise the portraits enter and
	/// the panel tweens to full size.
	/// </summary>
	void ShowDialogue(bool instant = false) {
		if (instant) {
			dialogueHolder.transform.localScale = Vector3.one;
		}
		else {
			charIconL.Enter(0);
			charIconR.Enter(0);
			dialogueHolderTM.Run( KJTween.ScaleTo( dialogueHolder, 1f, 0.2f, null, KJ.EaseType.BackOut, KJTime.TimeSpaceType.UI) );
		}
	}

	void HideDialogue(bool instant = false) {
		HideNamePlate(false);
		if (instant) {
			dialogueHolder.transform.localScale = Vector3.zero;
		} 
		else {
			charIconL.Exit(null, 0.15f);
			charIconR.Exit(null, 0.15f);
			dialogueHolderTM.Run( KJTween.ScaleTo( dialogueHolder, 0, 0.2f, null, KJ.EaseType.BackIn, KJTime.TimeSpaceType.UI) );
		}
	}

	/// <summary>
	/// Going from one narration to the next fades the old text out, and ShowNarration then runs as
	/// the fade's callback.
	/// </summary>
	void SwitchNarration() {
		if (isNarrationShown) {
			HideNarration(false, true);
		}
		else {
			ShowNarration();
		}
	}

	void OnShowNarrationComplete() {
		ShowNarrationBlinker();
	}

	/// <summary>
	/// Reads the member dialogue and dialogueLine, so as a fade callback it shows whichever entry
	/// is current by then. An empty line shows nothing and leaves isNarrationShown false. Chapter 1
	/// displays "PROLOGUE", 2 displays "CHAPTER 1" and 3 displays "CHAPTER 2", while -1 leaves it
	/// blank.
	/// </summary>
	void ShowNarration() {
		if( !string.IsNullOrEmpty(dialogue.line)) {
			narrationHolder.narrationField.text = string.Empty;
			narrationHolder.headerField.text = string.Empty;
			narrationHolder.chapterText.text = string.Empty;
			HideNarrationBlinker();
			if( dialogue.type == StoryDialogue.Type.Narration ) {
				narrationHolder.narrationField.text = dialogueLine;
			}
			else if( dialogue.type == StoryDialogue.Type.Header) {
				narrationHolder.headerField.text = dialogueLine;
				if (dialogue.chapter != -1) {
					narrationHolder.chapterText.text = (dialogue.chapter == 1) ? "PROLOGUE" : string.Format("CHAPTER {0}", (dialogue.chapter - 1).ToString());
				}
			}
			// Text starts transparent in the line color and fades to full alpha; the blinker
			// appears when the fade completes.
			Color c = dialogue.lineColor;
			c.a = 0;
			narrationHolder.narrationField.color = c;
			narrationTM.Run( KJTween.ColorTo(narrationHolder, dialogue.lineColor, narrationFadeTime, OnShowNarrationComplete, KJ.EaseType.Linear, KJTime.TimeSpaceType.UI) );
			isNarrationShown = true;
		}
	}

	/// <summary>
	/// Instant mode clears the text at alpha 0. thenShow chains ShowNarration after the fade;
	/// otherwise the fade hides the blinker. The flag drops immediately, not when the fade ends.
	/// </summary>
	void HideNarration(bool instant = false, bool thenShow = true) {
		Color endColor = narrationHolder.Color;
		endColor.a = 0;
		if (instant) {
			narrationHolder.narrationField.text = string.Empty;
			narrationHolder.Color = endColor;
		}
		else if( thenShow) {
			narrationTM.Run( KJTween.ColorTo(narrationHolder, endColor, narrationFadeTime, ShowNarration, KJ.EaseType.Linear, KJTime.TimeSpaceType.UI) );
		}
		else {
			narrationTM.Run( KJTween.ColorTo(narrationHolder, endColor, narrationFadeTime, HideNarrationBlinker, KJ.EaseType.Linear, KJTime.TimeSpaceType.UI) );
		}

		isNarrationShown = false;
	}

	void ShowNarrationBlinker() {
		narrationBlinker.gameObject.SetActive(true);
	}

	void HideNarrationBlinker() {
		narrationBlinker.gameObject.SetActive(false);
	}

	void SwitchNamePlate() {
		ShowNamePlate();
	}

	/// <summary>
	/// Does nothing without a current character. The plate is reset to zero scale so it pops in on
	/// every speaker change.
	/// </summary>
	void ShowNamePlate() {
		if (character != null) {
			int dir = ((character.TempAlign == StoryScript.Align.Left) ? -1 : 1);
			KJMath.SetX(namePlate.transform, namePlateAnchor * dir);
			KJMath.SetX(speechHolder.transform, speechPlateAnchor * dir);
			speechPanel.rectTransform.SetSizeWithCurrentAnchors( RectTransform.Axis.Horizontal, speechPlateReducedLength);
			speechPanel.SetNativeSize();
			characterField.text = character.name;
			namePlate.transform.localScale = Vector3.zero;
			namePlateTM.Run( KJTween.ScaleTo( namePlate, 1f, 0.15f, null, KJ.EaseType.BackOut, KJTime.TimeSpaceType.UI) );
			isNamePlateShown = true;
		}
	}

	/// <summary>
	/// The thenShow path re-shows the plate after shrinking; the other path also re-centers the
	/// speech holder at x = 0.
	/// </summary>
	void HideNamePlate(bool thenShow = true) {
		if (thenShow) {
			namePlateTM.Run( KJTween.ScaleTo( namePlate, 0f, 0.15f, ShowNamePlate, KJ.EaseType.BackIn, KJTime.TimeSpaceType.UI) );
		}
		else {
			namePlateTM.Run( KJTween.ScaleTo( namePlate, 0f, 0.15f, null, KJ.EaseType.BackIn, KJTime.TimeSpaceType.UI) );
			KJMath.SetX(speechHolder.transform, 0);	
		}

		isNamePlateShown = false;
	}
	
	void ShowBlinker() {
		blinker.gameObject.SetActive(true);
	}

	void HideBlinker() {
		blinker.gameObject.SetActive(false);
	}

	/// <summary>
	/// Advances even while the current line is still typing; nothing here fast-forwards first.
	/// </summary>
	public void OnPress () {
		AdvanceDialogue();
	}

	/// <summary>
	/// Logged actions run before ending, so skipping keeps their party and scene changes.
	/// </summary>
	public void OnSkip () {
		AutoExecuteScript();
		EndScript();
	}
}
