/*
 * Flashes a comic image after showDelay. The image is hidden at Start, then shown and switched
 * between colorFlash and black in 0.05-second steps. At the same moment the optional shakeImage is
 * shaken along Y.
 */
using UnityEngine;

public class ComicFlash : MonoBehaviour
{
	
	[SerializeField]
	UnityEngine.UI.Image image;

    [SerializeField]
    UnityEngine.UI.Image shakeImage;
	
	[SerializeField]
	Color colorFlash = Color.white;
	
	[SerializeField]
	float showDelay = 0.35f;
	
	void Start()
	{
		this.image.gameObject.SetActive(false);
		
		KJTime.Add(Show, showDelay, 1);
	}
	
	void Show()
	{
		this.image.gameObject.SetActive(true);
		
		
		KJTime.Flash(FlashOn, FlashOff, 0.05f, 2, null);

        if (this.shakeImage != null)
        {
            KJTween.Shake(this.shakeImage.gameObject, 25f, 20, 0.85f, KJ.Axis.Y, null, KJTime.TimeSpaceType.Game, null);            
        }
	}
	
	void FlashOn()
	{
		this.image.color = colorFlash;
	}
	
	void FlashOff()
	{
		this.image.color = Color.black;
	}
}
