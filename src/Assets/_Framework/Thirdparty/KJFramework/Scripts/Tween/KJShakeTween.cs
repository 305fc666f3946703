/*
 * Shakes one axis, or the uniform scale, of the bound KJObject or GameObject around the value it
 * held at Reset, using a sine wave whose amplitude decays on every progress call. SetShake stores
 * the parameters. Reset restores full amplitude and captures the anchor. OnProgress advances the
 * phase by frequency times delta time, writes the value, and stops the tween once the amplitude
 * reaches zero, regardless of normal progress.
 */
using UnityEngine;

public class KJShakeTween : KJTween
{
	float magnitudeMax;
	float magnitudeNow;
	float shakeProgress;
	float shakeFrequency;
	float shakeDecay;
	KJ.Axis shakeAxis;
	float shakeAnchor;

	float currentShakeValue;



	public void SetShake (float magnitude, float shakeFrequency, float shakeDecay, KJ.Axis shakeAxis)
	{
		magnitudeMax = magnitude;
		this.shakeFrequency = shakeFrequency;
		this.shakeDecay = shakeDecay;
		this.shakeAxis = shakeAxis;

		magnitudeNow = magnitude;
		shakeProgress = 0;
	}

	public override void Reset ()
	{
		magnitudeNow = magnitudeMax;
		base.Reset ();
		// The anchor is sampled here, so the shake centres on whatever value the axis has when the
		// tween is reset.
		SetAnchor ();

	}

	protected override void OnProgress (float progress)
	{
		shakeProgress += shakeFrequency * TimeSpace.DeltaTime;
		// Decay is applied once per call, so it counts frames rather than time. For example,
		// amplitude 1 with decay 0.9 falls to about 0.098 after 22 calls and then snaps to 0.
		magnitudeNow *= shakeDecay;
		if (magnitudeNow < 0.1f)
			magnitudeNow = 0;

		currentShakeValue = shakeAnchor + Mathf.Sin (shakeProgress) * magnitudeNow;
		ApplyShake ();

		if (kjObject != null)
			kjObject.Project ();

		base.OnProgress (progress);

		// Completion is driven by the decayed amplitude reaching zero, not by progress reaching 1.
		if (magnitudeNow == 0)
		{
			OnComplete ();
			Stop ();
		}
	}

	void SetAnchor ()
	{
		if (gameObject == null && kjObject == null)
		{
			shakeAnchor = 0;
			return;
		}

		switch (shakeAxis)
		{
		case KJ.Axis.X:
			if (kjObject != null)
				shakeAnchor = kjObject.x;
			else
				shakeAnchor = gameObject.transform.localPosition.x;
			break;
		case KJ.Axis.Y:
			if (kjObject != null)
				shakeAnchor = kjObject.y;
			else
				shakeAnchor = gameObject.transform.localPosition.y;
			break;
		case KJ.Axis.Z:
			if (kjObject != null)
				shakeAnchor = kjObject.z;
			else
				shakeAnchor = gameObject.transform.localPosition.z;
			break;
		case KJ.Axis.Scale:
			if (kjObject != null)
				shakeAnchor = kjObject.Scale;
			else
				shakeAnchor = gameObject.transform.localScale.x;
			break;

		}
	}

	void ApplyShake ()
	{
		if (gameObject == null && kjObject == null)
			return;

		// For a GameObject the whole local position is read and written back, so the axes not
		// being shaken keep their values; on the Scale axis it is written back unchanged.
		Vector3 localPosition = Vector3.zero;
		if (gameObject != null)
			localPosition = gameObject.transform.localPosition;

		switch (shakeAxis)
		{
		case KJ.Axis.X:
			if (kjObject != null)
				kjObject.x = currentShakeValue;
			else
				localPosition.x = currentShakeValue;
			break;
		case KJ.Axis.Y:
			if (kjObject != null)
				kjObject.y = currentShakeValue;
			else
				localPosition.y = currentShakeValue;
			break;
		case KJ.Axis.Z:
			if (kjObject != null)
				kjObject.z = currentShakeValue;
			else
				localPosition.z = currentShakeValue;
			break;
		case KJ.Axis.Scale:
			if (kjObject != null)
				kjObject.Scale = currentShakeValue;
			else
				gameObject.transform.localScale = Vector3.one * currentShakeValue;
			break;
		}

		if (gameObject != null)
			gameObject.transform.localPosition = localPosition;
	}

	public override KJTween CopyTo (KJObject kjObject, KJTween tween = null)
	{
		KJShakeTween t = new KJShakeTween ();
		// Shake parameters are set on the copy here; the copy's anchor is captured only when its
		// Reset runs.
		t.SetShake (magnitudeMax, shakeFrequency, shakeDecay, shakeAxis);
		base.CopyTo (kjObject, t);
		return t;
	}
}
