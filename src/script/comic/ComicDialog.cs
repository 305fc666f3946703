/*
 * A comic element that types out its dialogue. Start takes the text authored in the field and
 * blanks the field. Show then loads that text into a KJStringSequence, waits runDialogueDelay, and
 * redraws the field every tick until the sequence is done.
 */
using UnityEngine;

public class ComicDialog : ComicObject
{
	[SerializeField]
	UnityEngine.UI.Text dialogueField;
	
	[SerializeField]
	float updateSpeed;
	
	[SerializeField]
	float runDialogueDelay;

	[SerializeField]
	int characterPerUpdate = 1;
	
	string dialougeText;
	KJStringSequence stringSeq = new KJStringSequence();
	
	void Start()
	{		
		dialougeText = dialogueField.text;
		dialogueField.text = string.Empty;	
		
		this.Init();
	}
	
	protected override void Show()
	{
		base.Show();

		stringSeq.Set(dialougeText);
		
		KJTime.Add(BeginRun, runDialogueDelay,1 );
	}
	
	void BeginRun()
	{
		KJTime.Add(KJTime.TimeSpaceType.UI, Run, this.gameObject, 0f,0);
	}
	
	void Run()
	{	
	    if (!stringSeq.isDone)
	    {
	        stringSeq.Step();
	        dialogueField.text = stringSeq.CurrentText;
	    }
	    else
	    {
	        // Once all the text is shown, Run unregisters itself so the per-tick updates stop.
	        KJTime.Remove(Run);
	    }
	}
}
