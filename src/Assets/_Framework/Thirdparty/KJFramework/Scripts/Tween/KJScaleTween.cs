/*
 * Animates a uniform scale from the bound KJObject's or GameObject's current scale to a target,
 * and writes the interpolated value to whichever targets are bound at each progress step.
 * SetScaleTarget samples the start scale when it is called, so it must run after the target is
 * bound, which is why CopyTo binds first.
 */
using UnityEngine;

public class KJScaleTween : KJTween
{
	float scaleFactor;
	float startScale = 1;
	float scaleTarget = 1;

	public void SetScaleTarget(float endScale)
	{
		scaleTarget = endScale;
		if (kjObject != null)
			startScale = kjObject.Scale;
		else if (gameObject != null)
			startScale = gameObject.transform.localScale.x;

		// This is the span covered over progress 0 to 1. For example, a start of 1 and a target of
		// 1.5 give a span of 0.5, so progress 0.4 yields a scale of 1.2.
		scaleFactor = scaleTarget - startScale;
	}

	protected override void OnProgress (float progress)
	{
		base.OnProgress (progress);

		var currentScale = startScale + progress * scaleFactor;

		if (gameObject != null)
			gameObject.transform.localScale = Vector3.one * currentScale;

		if (kjObject != null)
		{
			kjObject.Scale = currentScale;
			if (!kjObject.AutoProjection)
				kjObject.Project ();
		}
	}

	public override KJTween CopyTo (KJObject kjObject, KJTween tween = null)
	{
		var t = new KJScaleTween ();
		base.CopyTo (kjObject, t);
		t.SetScaleTarget (scaleTarget);
		return t;
	}

	public override KJTween CopyTo (GameObject gameObject, KJTween tween = null)
	{
		var t = new KJScaleTween ();
		base.CopyTo (gameObject, t);
		t.SetScaleTarget (scaleTarget);
		return t;
	}
}
