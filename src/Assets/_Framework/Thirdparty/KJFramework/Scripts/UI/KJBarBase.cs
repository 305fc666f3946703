/*
 * Holds a bar value in the range 0 to 1 and animates it. currentValue converges to the target on
 * each UI tick, while flashValue lags behind drops to show the lost portion before catching up.
 * Subclasses draw through SetBarSizeToProgress and react to FullFlashOn/Off, which RunFullFlash
 * alternates while flashOnFull is set and the value is exactly 1. SetValue registers Run on the UI
 * time space, and End removes it and fires the one-shot completion callback.
 */
using UnityEngine;

public class KJBarBase : MonoBehaviour
{
	const float MainConvergeFactor = 0.22f;
	const float FlashConvergeFactor = 0.08f;
	const float EffectDelayTimeMax = 0.25f;

	public bool isSmooth = true;
	public bool flashDown = true;
	public bool effectDelay = false;
	public bool flashOnFull;
	float currentDelay;
	bool isFlashingDown = false;

	protected float currentValue = 1;
	protected float targetValue = 1;
	protected float flashValue = 1;
	protected bool fullFlashState = false;
	protected bool isFull;

	//private
	KJ.VoidDelegate onComplete;

	//function
	public virtual void SetValue (float targetValue, KJ.VoidDelegate _onComplete)
	{
		onComplete = _onComplete;
		// The callback is stored before the call because the instant path reaches End immediately,
		// and End invokes and clears it.
		SetValue (targetValue, false);
	}

	public virtual void SetValue (float targetValue = 1, bool instant = false)
	{
		// Values are clamped to 0 to 1. NaN fails both comparisons, so it needs its own check,
		// which maps it to 0.
		if (targetValue < 0)
			targetValue = 0;
		if (targetValue > 1)
			targetValue = 1;
		if (float.IsNaN (targetValue))
			targetValue = 0;
		if (flashOnFull)
		{
			if (targetValue != 1 && isFull)
			{
				isFull = false;
				KJTime.Remove (RunFullFlash);
				FullFlashOff ();
			}

			if (targetValue == 1 && !isFull)
			{
				isFull = true;
				KJTime.Add (RunFullFlash, 0.05f); 
			}
		}
			

		this.targetValue = targetValue;
		if (isSmooth && instant == false)
		{
			if (flashDown)
			{
				// On a drop, the main value jumps straight to the target and flashValue holds the
				// old level, so Run only shrinks the flash. On a rise, isFlashingDown is cleared
				// and the main value eases upward.
				if (targetValue < currentValue)
				{
					if (flashValue < currentValue)
						flashValue = currentValue;
					
					if (effectDelay)
						currentDelay = EffectDelayTimeMax;

					currentValue = targetValue;
					isFlashingDown = true;
				} else
				{
					isFlashingDown = false;
				}
			} 

			KJTime.Add (KJTime.TimeSpaceType.UI, Run);

		} else
		{
			currentValue = targetValue;
			flashValue = targetValue;
			SetBarSizeToProgress ();
			End ();
		}
	}


	protected virtual void FullFlashOn ()
	{
	}

	protected virtual void FullFlashOff ()
	{
	}

	void RunFullFlash ()
	{
		fullFlashState = !fullFlashState;
		if (fullFlashState)
		{
			FullFlashOn ();
		} else
		{
			FullFlashOff ();
		}
	}


	void Run ()
	{
		if (isFlashingDown)
		{

			// With effectDelay set, the flash holds for 0.25 of accumulated UI delta time after a
			// drop before it starts shrinking.
			if (effectDelay == false || currentDelay == 0)
			{
				KJMath.ConvergeToTarget (ref flashValue, currentValue, FlashConvergeFactor, 0.005f);

				// The run ends only when the flash has reached the main value exactly.
				if (flashValue == currentValue)
					End ();
			} else
			{
				currentDelay -= KJTime.GetTimeSpaceOf (KJTime.TimeSpaceType.UI).DeltaTime;
				if (currentDelay < 0)
					currentDelay = 0;
			}
		} else
		{
			if (flashValue > currentValue)
			{
				KJMath.ConvergeToTarget (ref flashValue, currentValue, FlashConvergeFactor, 0.005f);
			}

			KJMath.ConvergeToTarget (ref currentValue, targetValue, MainConvergeFactor, 0.005f);

			if (currentValue == targetValue)
				End ();
		}

		SetBarSizeToProgress ();
	}


	void End ()
	{
		// The callback is cleared after it is invoked, so a later SetValue without a callback will
		// not fire it again.
		if (onComplete != null)
		{
			onComplete ();
			onComplete = null;
		}
		KJTime.Remove (Run);
	}

	protected virtual void SetBarSizeToProgress ()
	{
		
	}
}
