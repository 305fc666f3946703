/*
 * Slides a tinted text banner in under a given parent and slides it back out later. Show places it
 * at the start position, colors it by type, schedules Hide for 3.5 seconds on the UI clock and
 * tweens it to rest. Hide tweens it to the out position, shrinks it to zero and deactivates it
 * once the move finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BroadcastBar:KJObject
{
	public Text textField;

	// Logic.
	float startPosition;
	float inPosition;
	float outPosition;
	const float TweenTime = 0.4f;

	KJTweenManager tweenManager;
	bool hasBeenInit;
	bool isActive;

	[SerializeField]
	Color defaultColor;
	[SerializeField]
	Color abilityColor;
	[SerializeField]
	Color evoColor;

	/// <summary>
	/// Guarded by hasBeenInit, so Show can call it every time but the setup runs once per instance;
	/// y runs from -100 (start) through 0 (rest) to 100 (out).
	/// </summary>
	void Initialize()
	{
		if(hasBeenInit) return;
		hasBeenInit = true;

		startPosition = -100;
		inPosition = 0;
		outPosition = 100;

		AutoProjection = true;

		y = outPosition;
		x = 0;
		tweenManager = new KJTweenManager();
	}

	public void Show(string text, Transform parent, BroadcastType type)
	{
		Initialize();

		transform.parent = parent;
		Scale = 1;
		y = startPosition;

		textField.text = text; 

		Color c = defaultColor;

		switch(type)
		{
			case BroadcastType.Evo:
				c = evoColor;
			break;

			case BroadcastType.Normal:
				c = defaultColor;
			break;

			case BroadcastType.Ablity:
				c = abilityColor;
			break;
		}

		textField.color = c;

		// Hide removes this timer, so an early Hide leaves no pending call.
		KJTime.Add(KJTime.TimeSpaceType.UI, Hide, 3.5f);
		tweenManager.Run(KJTween.MoveYTo( this, inPosition, TweenTime));

		isActive = true;
	}

	public void Hide()
	{
		// isActive makes repeat calls no-ops until the next Show.
		if(!isActive)
			return;

		isActive = false;

		tweenManager.Run(KJTween.MoveYTo(gameObject, outPosition, TweenTime, OnHideComplete, KJ.EaseType.Out, KJTime.TimeSpaceType.Game, false));
		KJTween.ScaleTo( this, 0, TweenTime);

		KJTime.Remove(Hide);
	}

	void OnHideComplete()
	{
		Deactivate();
	}

	public enum BroadcastType : int
	{
		Normal = 0,
		Ablity = 1,
		Evo = 2,

	}
}
