// One step of a tutorial chain: a hint, and the live button it waits on (set by TutorialPool.SetInteractLink).
public class Tutorial
{
	public enum InteractMode
	{
		Press
	}

	public string text;
	public KJButtonCore button;
	public KJObject linkedObject;

	public Tutorial(string text)
	{
		this.text = text;
	}
}
