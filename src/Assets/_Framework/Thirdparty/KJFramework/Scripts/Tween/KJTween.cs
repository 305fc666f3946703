/*
 * A tween is set up by a static factory and started through Run, which calls Reset. Reset
 * registers Step on KJTime in the chosen space. Each frame, Step advances elapsed time and turns
 * it into progress from 0 to 1. It eases that progress and passes it to OnProgress, which
 * subclasses override to move or scale the target. At progress 1, Step unregisters itself and
 * calls onComplete once. Step also stops quietly once its target has been destroyed. CopyTo copies
 * the settings to another target without starting it.
 */
using UnityEngine;
using UnityEngine.UI;
using KJ;
using Space = KJTime.TimeSpaceType;

// Base tween: the factories configure a tween and start it on KJTime; it eases 0..1 over time, then completes once.
public class KJTween
{
	protected KJObject kjObject;
	protected GameObject gameObject;
	/// <summary>
	/// This is fetched in Reset, so it always matches the space the tween was last started in.
	/// </summary>
	protected KJTime.TimeSpace TimeSpace;
	Space space;
	float time, elapsed;
	EaseType ease;
	VoidDelegate onComplete;
	FloatDelegate onValue;

	protected virtual void OnProgress(float progress)
	{
		if (onValue != null)
			onValue(progress);
	}

	protected void OnComplete()
	{
		// The callback is cleared before it is invoked, so it runs at most once, even if the
		// callback restarts this tween.
		var callback = onComplete;
		onComplete = null;
		if (callback != null)
			callback();
	}

	public void Stop() { KJTime.Remove(Step); }

	public virtual void Reset()
	{
		elapsed = 0;
		TimeSpace = KJTime.GetTimeSpaceOf(space);
		// Adding Step again replaces any earlier registration, so Reset restarts from zero instead
		// of stepping twice a frame.
		KJTime.Add(space, Step, 0, 0);
	}

	void Step()
	{
		// A destroyed KJObject, GameObject, or Unity object that owns onValue stops the tween
		// without completing it.
		if (KJTime.Gone(kjObject) || KJTime.Gone(gameObject) || onValue != null && KJTime.Gone(onValue.Target))
		{
			Stop();
			return;
		}
		elapsed += TimeSpace.DeltaTime;
		// With time 0 or less, progress is 1 on the first Step, so the tween applies its end value
		// and completes in one frame.
		float p = time > 0 ? Mathf.Min(elapsed / time, 1) : 1;
		OnProgress(Ease(p));
		if (p >= 1)
		{
			// Stop runs before OnComplete, so the completion callback can Reset this tween without
			// the new registration being removed.
			Stop();
			OnComplete();
		}
	}

	float Ease(float p)
	{
		// This is the back easing's overshoot constant.
		const float s = 1.70158f;
		switch (ease)
		{
		case EaseType.In: return p * p;
		// For example, Out at 0.5 gives 0.75 and In at 0.5 gives 0.25.
		case EaseType.Out: return p * (2 - p);
		// InOut at 0.25 gives 0.125, and at 0.75 gives 0.875.
		case EaseType.InOut: return p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
		// BackIn dips below 0 early on and reaches exactly 1 at p = 1.
		case EaseType.BackIn: return p * p * ((s + 1) * p - s);
		// BackOut rises above 1 before settling at exactly 1 when p = 1.
		case EaseType.BackOut: p -= 1; return p * p * ((s + 1) * p + s) + 1;
		}
		// Linear, and any type not listed, leaves progress unchanged.
		return p;
	}

	KJTween Fill(KJTween tween)
	{
		// Only the settings are copied; the target, elapsed time and the subclass's own data are
		// not. onComplete and onValue are shared with the source.
		tween = tween ?? new KJTween();
		tween.time = time;
		tween.ease = ease;
		tween.space = space;
		tween.onComplete = onComplete;
		tween.onValue = onValue;
		return tween;
	}

	public virtual KJTween CopyTo(KJObject kjObject, KJTween tween = null)
	{
		// The copy is not started; the caller must call Reset.
		tween = Fill(tween);
		tween.kjObject = kjObject;
		return tween;
	}

	public virtual KJTween CopyTo(GameObject gameObject, KJTween tween = null)
	{
		tween = Fill(tween);
		tween.gameObject = gameObject;
		return tween;
	}

	static T Make<T>(T tween, KJObject kjObject, GameObject gameObject, float time, VoidDelegate onComplete, EaseType ease, Space space) where T : KJTween
	{
		tween.kjObject = kjObject;
		tween.gameObject = gameObject;
		tween.time = time;
		tween.onComplete = onComplete;
		tween.ease = ease;
		tween.space = space;
		return tween;
	}

	static KJTween Run(KJTween tween)
	{
		// Starting happens only through Reset, which sets elapsed to 0 and registers Step.
		tween.Reset();
		return tween;
	}

	static KJTween Scale(KJObject k, GameObject g, float scale, float time, VoidDelegate onComplete, EaseType ease, Space space)
	{
		var tween = Make(new KJScaleTween(), k, g, time, onComplete, ease, space);
		tween.SetScaleTarget(scale);
		return Run(tween);
	}

	// Tweens run in the UI space by default: KJPopUp animates while the Game space is paused.
	public static KJTween ScaleTo(GameObject target, float scale, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true, object tag = null)
	{
		return Scale(null, target, scale, time, onComplete, ease, timeSpace);
	}

	public static KJTween ScaleTo(KJObject target, float scale, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true, object tag = null)
	{
		return Scale(target, null, scale, time, onComplete, ease, timeSpace);
	}

	/// <summary>
	/// If both targets are set, the KJObject's position wins, matching KJMoveTween.
	/// </summary>
	static Vector3 Where(KJObject k, GameObject g) { return k != null ? k.Position : g.transform.localPosition; }

	static KJTween Move(KJObject k, GameObject g, Vector3 end, float time, VoidDelegate onComplete, EaseType ease, Space space)
	{
		var tween = Make(new KJMoveTween(), k, g, time, onComplete, ease, space);
		// The start point is read when the tween is created, not on its first Step.
		tween.SetTarget(Where(k, g), end);
		return Run(tween);
	}

	public static KJTween MoveTo(GameObject target, Vector3 position, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		return Move(null, target, position, time, onComplete, ease, timeSpace);
	}

	public static KJTween MoveTo(KJObject target, Vector3 position, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		return Move(target, null, position, time, onComplete, ease, timeSpace);
	}

	public static KJTween MoveXTo(GameObject target, float x, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		// The current localPosition supplies y and z, so only x changes.
		var end = Where(null, target);
		end.x = x;
		return Move(null, target, end, time, onComplete, ease, timeSpace);
	}

	public static KJTween MoveXTo(KJObject target, float x, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		return Move(target, null, new Vector3(x, target.y, target.z), time, onComplete, ease, timeSpace);
	}

	public static KJTween MoveYTo(GameObject target, float y, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		var end = Where(null, target);
		end.y = y;
		return Move(null, target, end, time, onComplete, ease, timeSpace);
	}

	public static KJTween MoveYTo(KJObject target, float y, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		return Move(target, null, new Vector3(target.x, y, target.z), time, onComplete, ease, timeSpace);
	}

	/// <summary>
	/// The end point is the current x plus the offset, read once when the tween is created.
	/// </summary>
	public static KJTween MoveXBy(KJObject target, float x, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		return Move(target, null, new Vector3(target.x + x, target.y, target.z), time, onComplete, ease, timeSpace);
	}

	public static KJTween ColorTo(GameObject target, Color color, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		var graphic = target.GetComponent<Graphic>();
		// The start colour is captured when the tween is created. If the target has no Graphic
		// component, this line fails.
		Color start = graphic.color;
		var tween = Make(new KJTween(), null, target, time, onComplete, ease, timeSpace);
		// The lambda's target is a closure, not a Unity object. Setting gameObject is what lets
		// Step stop once the target is destroyed.
		tween.onValue = p => graphic.color = Color.Lerp(start, color, p);
		return Run(tween);
	}

	public static KJTween ColorTo(KJObject target, Color color, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		Color start = target.Color;
		var tween = Make(new KJTween(), target, null, time, onComplete, ease, timeSpace);
		tween.onValue = p => target.Color = Color.Lerp(start, color, p);
		return Run(tween);
	}

	static KJTween Shake(KJObject k, GameObject g, float magnitude, float frequency, float decay, Axis axis, VoidDelegate onComplete, Space space)
	{
		// With infinite time, elapsed / time stays 0, so Step never completes this tween by
		// itself.
		var tween = Make(new KJShakeTween(), k, g, float.PositiveInfinity, onComplete, EaseType.Linear, space);
		tween.SetShake(magnitude, frequency, decay, axis);
		return Run(tween);
	}

	public static KJTween Shake(GameObject target, float magnitude, float frequency, float decay, Axis axis, VoidDelegate onComplete = null, Space timeSpace = Space.UI, object tag = null)
	{
		return Shake(null, target, magnitude, frequency, decay, axis, onComplete, timeSpace);
	}

	public static KJTween Shake(KJObject target, float magnitude, float frequency, float decay, Axis axis, VoidDelegate onComplete = null, Space timeSpace = Space.UI, object tag = null)
	{
		return Shake(target, null, magnitude, frequency, decay, axis, onComplete, timeSpace);
	}

	public static KJTween ValueTo(FloatDelegate onProgress, float time, VoidDelegate onComplete = null, EaseType ease = EaseType.Linear, Space timeSpace = Space.UI, bool flag = true)
	{
		// With no target, this tween stops early only if onProgress belongs to a Unity object that
		// was destroyed.
		var tween = Make(new KJTween(), null, null, time, onComplete, ease, timeSpace);
		tween.onValue = onProgress;
		return Run(tween);
	}
}
