/*
 * Controls a black Image overlay. FadeIn shows it and tweens it to the set alpha over 0.25
 * seconds, and FadeOut tweens it clear and then hides it. One tween manager drives both, so
 * starting a fade stops the one still running. Awake starts the overlay clear and hidden.
 */
using UnityEngine;
using UnityEngine.UI;

// Dims the stage while a super ability plays.
public class CombatBlacker : MonoBehaviour
{
	[SerializeField] private Image blacker;
	[SerializeField] private float alpha = 0.7f;

	private KJTweenManager tweenManager = new KJTweenManager();

	void Awake()
	{
		blacker.color = new Color(0, 0, 0, 0);
		Hide();
	}

	public void FadeIn()
	{
		blacker.gameObject.SetActive(true);
		tweenManager.Run(KJTween.ColorTo(blacker.gameObject, new Color(0, 0, 0, alpha), 0.25f));
	}

	public void FadeOut()
	{
		tweenManager.Run(KJTween.ColorTo(blacker.gameObject, new Color(0, 0, 0, 0), 0.25f, Hide));
	}

	private void Hide()
	{
		blacker.gameObject.SetActive(false);
	}
}
