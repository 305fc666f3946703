/*
 * Animates a number that pops up and then disappears. Deploy places it and registers Run on the
 * Game time space, with the object as owner. Each frame, Run advances time, Calibrate sets
 * position, scale, shown value and alpha, and the subclass Render draws them. After animateTime,
 * End unregisters Run, deactivates the object and calls onComplete once.
 */
using UnityEngine;

public abstract class KJNumberPopper : KJObject
{
	public float animateTime = 1;
	protected float flashScale = 2;
	protected float targetScale = 1;
	protected float yAnchorIncrease;
	protected float yTargetOffset;
	protected bool flashMode;
	protected bool increaseNumberValue;
	protected int currentNumberValue;
	protected string currentTextValue;

	int numberValue;
	float time, anchorY;
	KJ.VoidDelegate onComplete;

	protected void Deploy(int numberValue, string textValue, Vector2 position, KJ.VoidDelegate onComplete)
	{
		this.numberValue = numberValue;
		currentTextValue = textValue;
		this.onComplete = onComplete;
		x = position.x;
		anchorY = position.y;
		time = 0;
		Calibrate();
		Render();
		// Passing gameObject as owner makes KJTime drop the entry if this object is destroyed.
		KJTime.Add(KJTime.TimeSpaceType.Game, Run, gameObject, 0, 0);
	}

	void Run()
	{
		// KJTime.DeltaTime is the Game space, which is zero while that space is paused, so the pop
		// freezes during a pause.
		time += KJTime.DeltaTime;
		Calibrate();
		Render();
		if (time >= animateTime)
			End();
	}

	protected virtual void Calibrate()
	{
		float progress = Mathf.Clamp01(time / animateTime);
		// The anchor moves by yAnchorIncrease every frame, on top of the eased offset below.
		anchorY += yAnchorIncrease;
		// The rise eases out; halfway through, it has covered sin(π/4) ≈ 0.71 of yTargetOffset.
		y = anchorY + yTargetOffset * Mathf.Sin(progress * Mathf.PI * 0.5f);
		// The scale shrinks from flashScale to targetScale in the first 1/8 of a second.
		Scale = Mathf.Lerp(flashScale, targetScale, Mathf.Clamp01(time * 8));
		// When counting up, the number runs from 0 to its value over 0.2 s; 100 shows 50 at time
		// 0.1.
		currentNumberValue = increaseNumberValue ? Mathf.RoundToInt(numberValue * Mathf.Clamp01(time * 5)) : numberValue;
		// The pop stays opaque until 75% progress, then fades; at 87.5% progress the alpha is 0.5.
		float alpha = Mathf.Clamp01((1 - progress) * 4);
		// In flash mode, alpha halves on alternate 0.05 s slices during the first half.
		if (flashMode && progress < 0.5f && (int)(time * 20) % 2 == 1)
			alpha *= 0.5f;
		Color = new Color(1, 1, 1, alpha);
	}

	protected abstract void Render();

	protected virtual void End()
	{
		KJTime.Remove(Run);
		// onComplete is cleared before the call, so a callback that deploys again keeps its new
		// onComplete.
		KJ.VoidDelegate done = onComplete;
		onComplete = null;
		Deactivate();
		if (done != null)
			done();
	}
}
