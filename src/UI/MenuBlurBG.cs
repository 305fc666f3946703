/*
 * Sets the menu background from Resources under Environment/. In a story scene with a pending
 * zoneStory, it uses that story's blur image and then clears zoneStory so it is used only once.
 * Otherwise it uses the current zone's blur image.
 */
using UnityEngine;
using UnityEngine.UI;
using KJ;

public class MenuBlurBG : MonoBehaviour {

    [SerializeField]
    private Image backgroundImage;
    [SerializeField]
    private bool isStoryScene;

	void Start () {
        if(backgroundImage != null)
        {
            if(Profile.Singleton.globalManager.zoneStory != null && isStoryScene == true) {
                backgroundImage.sprite = Resources.Load<Sprite>("Environment/" + Profile.Singleton.globalManager.zoneStory.BlurImage);
                Profile.Singleton.globalManager.zoneStory = null;
            }else{
                backgroundImage.sprite = Resources.Load<Sprite>("Environment/" + Profile.Singleton.Zone.BlurImage);
            }
        }
	}
}
