/// <summary>
/// Reveals text like a typewriter. Set loads the text and starts at zero characters. Each Step
/// reveals one more character, but jumps over a rich-text tag whole. End shows all the text and
/// raises onEnd once per Set.
/// </summary>
public class KJStringSequence
{
	string text = string.Empty;
	int length;
	KJ.VoidDelegate onEnd;

	public bool isDone = true;

	public string CurrentText { get { return text.Substring(0, length); } }

	public void SetDelegate(KJ.VoidDelegate onEnd)
	{
		this.onEnd = onEnd;
	}

	public void Set(string text)
	{
		this.text = text ?? string.Empty;
		length = 0;
		isDone = false;
		if (this.text.Length == 0)
			End();
	}

	public void Step()
	{
		if (isDone)
			return;
		// For "<b>Hi", the first Step jumps length to the '>' and the increment moves past it, so
		// the whole tag appears at once.
		if (text[length] == '<' && text.IndexOf('>', length) > 0)
			length = text.IndexOf('>', length);
		if (++length >= text.Length)
			End();
	}

	public void End()
	{
		length = text.Length;
		// The length is set before the isDone check, so calling End again still shows the full
		// text.
		if (isDone)
			return;
		isDone = true;
		if (onEnd != null)
			onEnd();
	}
}
