/*
 * Sequence command that stores a status text, its details and an element, and passes them to the
 * delegate given at construction when the sequence executes it.
 */
using UnityEngine;

public class StatusTextCommand : KJSequenceCommand
{
	public delegate void StatusTextDelegate(string text, string details, Sonny.Element element);
	
	public string text;
	public string details;
	public Sonny.Element element;
	
	StatusTextDelegate onExecute;
	
	public StatusTextCommand(string text, string details, Sonny.Element element, StatusTextDelegate onExecute) : base(null)
	{
		this.text = text;
		this.details = details;
		this.element = element;
		this.onExecute = onExecute;
	}
	
	public override void Execute()
	{
		// A null delegate turns Execute into a no-op.
		if (onExecute != null)
		{
			onExecute(text, details, element);
		}
	}
}
