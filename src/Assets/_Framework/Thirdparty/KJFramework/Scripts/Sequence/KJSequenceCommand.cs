using KJ;

// One step of a KJSequencer: waits its delay, runs, and if lockSequence holds the queue until Unlock.
public class KJSequenceCommand
{
	public delegate void CommandDelegate(KJSequenceCommand seqCom);

	public float delay;
	public bool lockSequence;
	public string name;
	public SequenceUtili.Priority priority;
	internal bool unlocked;
	CommandDelegate onCommand;
	VoidDelegate onVoid;

	public KJSequenceCommand(CommandDelegate onExecute) { onCommand = onExecute; }

	public KJSequenceCommand(VoidDelegate onExecute, float delay = 0)
	{
		onVoid = onExecute;
		this.delay = delay;
	}

	public virtual void Execute()
	{
		// Both callbacks run if both are set, though each constructor sets only one.
		if (onCommand != null)
			onCommand(this);
		if (onVoid != null)
			onVoid();
	}

	/// <summary>
	/// Calling this inside Execute lets the sequencer continue in the same frame.
	/// </summary>
	public void Unlock() { unlocked = true; }
}
