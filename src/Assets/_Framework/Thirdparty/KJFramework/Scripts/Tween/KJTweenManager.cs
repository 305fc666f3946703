// Owns at most one running tween: running a new one stops the previous.
public class KJTweenManager
{
	KJTween tween;

	public void Run(KJTween tween)
	{
		if (this.tween != null && this.tween != tween)
			this.tween.Stop();
		this.tween = tween;
	}

	public void Stop()
	{
		if (tween != null)
			tween.Stop();
		tween = null;
	}
}
