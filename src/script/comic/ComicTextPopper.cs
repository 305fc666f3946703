/*
 * Pops comic text in. The text starts at zero scale and, after showDelay, eases up to full size
 * over 0.25 seconds, playing textVO when one is set.
 */
using UnityEngine;

public class ComicTextPopper : MonoBehaviour
{
	const float showSpeed = 0.25f;
	
	[SerializeField]
	float showDelay = 0.35f;

	[SerializeField]
	string textVO = string.Empty;
	
	void Start()
	{
		this.transform.localScale = Vector3.zero;
		KJTime.Add(Show, showDelay, 1);
	}
	
	void Show()
	{	
        KJTween.ScaleTo(gameObject, 1, showSpeed, null, KJ.EaseType.BackOut, KJTime.TimeSpaceType.Game, false, null);

		if(textVO.Length > 0)
		{
			KJCanary.PlaySoundEffect(textVO, false);
		}
	}
}
