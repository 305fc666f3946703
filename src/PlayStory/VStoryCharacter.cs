/*
 * Drives one story portrait that slides on and off its side of the stage and brightens or dims to
 * show who is speaking. Set and Switch swap the shown character, and Enter and Exit move it
 * through MoveTM. Darken, Lighten and Die animate its gradient through ColorTM, which is separate
 * from MoveTM, so a move and a fade can run at the same time.
 */
using UnityEngine;
using UnityEngine.UI;

public class VStoryCharacter : KJObject {
	public StoryCharacter character;
	public Image image;
	[SerializeField]
	private StoryScript.Align align;
	[SerializeField]
	private KJUIGradient gradient;
	[SerializeField]
	private Material lightMaterial;
	[SerializeField]
	private Material darkMaterial;

	private bool isMain;
	private bool isDead;
	private bool hasEntered;

	private float outPos = 900;
	private float inPos = 330;
	private float dir = 1;
	private KJTweenManager ColorTM;
	private KJTweenManager MoveTM;

	private float actualColorFactor;
	private float colorTweenFactor;
	private float colorTweenStart;
	private StoryCharacter switchCharacter;

	private const float colorTweenTime = 0.15f;
	private const float moveTweenTime = 0.35f;

	protected override void Awake() {
		ColorTM = new KJTweenManager();
		MoveTM = new KJTweenManager();

		// Left gives -1 and any other align gives 1, so a left portrait rests at x = -330 on stage
		// and -900 off stage, and a right one at 330 and 900.
		dir = align == StoryScript.Align.Left ? -1 : 1;

		base.Awake();
	}

	/// <summary>
	/// Does nothing if newChar is already shown. A portrait already on stage swaps its image in
	/// place; one off stage slides in with the new image only when autoSwitch is true.
	/// </summary>
	public void Set(StoryCharacter newChar, bool autoSwitch = true) {
		if(character != newChar) {
			switchCharacter = newChar;

			if(hasEntered) {
				ExecuteSwitch(false);
			} else if(autoSwitch) {
				Switch();
			} else {
				ExecuteSwitch(false);
			}
		}
	}

	public void Reset() {
		isMain = false;
		actualColorFactor = 0;
		image.enabled = false;
		character = null;
		hasEntered = false;

		x = outPos * dir;
		Project();
	}

	public void Switch() {
		if(hasEntered) {
			Exit(new KJ.VoidDelegate(ExecuteSwitch));
		} else {
			ExecuteSwitch();
		}
	}

	private void ExecuteSwitch() {
		ExecuteSwitch(true);
	}

	/// <summary>
	/// Clearing isDead before Lighten lets a revived main speaker fade back to full light, because
	/// Lighten skips its tween while isDead is set.
	/// </summary>
	private void ExecuteSwitch(bool enter) {
		character = switchCharacter;

		if(character != null) {
			image.enabled = true;

			if(character.icon.Contains("HD")) {
				image.sprite = Resources.Load<Sprite>("Unit HD/" + character.icon);
			} else {
				image.sprite = Resources.Load<Sprite>("Unit/" + character.icon);
			}
			image.material = darkMaterial;
			image.SetNativeSize();

			if(isMain && isDead) {
				isDead = false;
				Lighten();
			}
			isDead = false;

			if(enter) {
				Enter();
			}
		} else {
			image.enabled = false;
		}
	}

	public void Enter(float forceTime = 0) {
		hasEntered = true;

		if(forceTime == 0) {
			forceTime = moveTweenTime;
		}
		MoveTM.Run(KJTween.MoveXTo(this, inPos * dir, forceTime));
	}

	public void Exit(KJ.VoidDelegate onComplete = null, float forceTime = 0) {
		hasEntered = false;
		if(forceTime == 0) {
			forceTime = moveTweenTime;
		}
		MoveTM.Run(KJTween.MoveXTo(this, outPos * dir, forceTime, onComplete, KJ.EaseType.In));
	}

	public void Die() {
		isDead = true;
		image.material = lightMaterial;
		Color = new Color(1, 0, 0, 1);
		MoveTM.Run(KJTween.Shake(this, 80, 50, 0.9f, KJ.Axis.X));
		ColorTM.Run(KJTween.ColorTo(this, new Color(1, 0, 0, 0), 1));
	}

	public void Darken() {
		isMain = false;
		// The tween keeps its start value and span, so an interrupted fade continues from the
		// current factor instead of jumping.
		colorTweenFactor = 0 - actualColorFactor;
		colorTweenStart = actualColorFactor;
		ColorTM.Run(KJTween.ValueTo(OnColorTween, colorTweenTime));
	}

	public void Lighten() {
		// While dead, only isMain is set, so the light comes back when ExecuteSwitch revives the
		// portrait.
		if(!isDead) {
			colorTweenFactor = 1 - actualColorFactor;
			colorTweenStart = actualColorFactor;
			ColorTM.Run(KJTween.ValueTo(OnColorTween, colorTweenTime));
		}
		isMain = true;
	}

	private void OnColorTween(float progress) {
		actualColorFactor = colorTweenStart + progress * colorTweenFactor;
		// At factor 0 the top is 0.8 grey and the bottom is black; at factor 1 both ends are
		// white.
		float statusPower = 0.8f + 0.2f * actualColorFactor;
		float selected = (actualColorFactor);
		gradient.topColor = new Color(statusPower, statusPower, statusPower, 1f);
		gradient.bottomColor = new Color(selected, selected, selected, 1f);
		image.SetVerticesDirty();
	}

	protected override void SetColor() {
		gradient.topColor = _Color;
		gradient.bottomColor = _Color;
		image.SetVerticesDirty();
	}
}
