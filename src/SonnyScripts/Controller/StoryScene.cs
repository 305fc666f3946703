/*
 * After a 0.2 second delay, shows the story script stored on the global manager and passes it the
 * stored completion callback, falling back to fading to the map when none is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryScene : MonoBehaviour 
{
    [SerializeField]
    private Image bg;

	// Use this for initialization
	void Start () 
    {
        KJTime.Add(DeployStory, 0.2f, 1);
	}

    private void DeployStory()
    {
        KJ.VoidDelegate onStoryDone = Profile.Singleton.globalManager.onStoryDone;

        if (onStoryDone == null)
            onStoryDone = GoToMap;

        StoryPopup.Deploy(Profile.Singleton.globalManager.storyScript, onStoryDone);
    }

    private void GoToMap()
    {
        KJCore.Singleton.FadeToScene("Map");
    }
}
