/*
 * Shows one comic panel per scene load. Start takes the panel id from the global manager, or from
 * the fixed list when play-all mode is on, instantiates it from Resources, sets the music and
 * schedules Ontab after the panel's terminateTime. Ontab reloads this scene for the next panel.
 * When the chain ends, OnSkip may run the fight's start story before GoToNextScene picks the
 * destination.
 */
using UnityEngine;

public class ComicScene : MonoBehaviour {

    private ComicPanel currentComicPanel;
    [SerializeField]
    private GameObject comicHolder;

    private AudioSource audio;

    /// <summary>
    /// Play-all order; the stored index advances by one on each load.
    /// </summary>
    private string[] comicArray = {"Comic1","Comic2","Comic3","Comic4","Comic5","Comic6", "Comic7","Comic8","Comic9","Comic10","Comic11","Comic12","Comic13","Comic14","Comic15",
                                    "EndZone1", "BeginZone2.1",  "BeginZone2.2", "BeginZone2.3", "BeginZone2.4", "EndZone2", "BeginZone3","EndZone3","BeginZone4.1",
                                    "BeginZone4.2", "EndZone4","BeginZone5","EndZone5", "BeginZone6","EndZone6","BeginZone7.1","BeginZone7.2", "BeginZone8.1","BeginZone8.2",
                                    "BeginZone8.3","BeginZone8.4","BeginZone9.1"
    };
    // Use this for initialization
    void Start () {
     
	    if(Profile.Singleton.globalManager.playAllComic == true)
        {
            Profile.Singleton.globalManager.comicPanel = comicArray[Profile.Singleton.globalManager.playAllComicIndex];

            Profile.Singleton.globalManager.playAllComicIndex++;
            // After the last of the 37 entries the index returns to 0 and play-all mode ends, so
            // that final comic's chain ends normally.
            if (Profile.Singleton.globalManager.playAllComicIndex == comicArray.Length)
            {
                Profile.Singleton.globalManager.playAllComic = false;
                Profile.Singleton.globalManager.playAllComicIndex = 0;
            }

        }
        // "NULL" means no panel is set; nothing is spawned and no timer is scheduled.
        if (Profile.Singleton.globalManager.comicPanel != "NULL")
        {
            // The id is used as a path under Resources/Comic, so it must match a prefab name
            // there.
            GameObject instance = (GameObject)Instantiate(Resources.Load("Comic/"+Profile.Singleton.globalManager.comicPanel), Vector3.zero, Quaternion.identity);

            currentComicPanel = instance.GetComponent<ComicPanel>();

            instance.transform.SetParent(comicHolder.transform, false);

            if (currentComicPanel.audioName.Length > 0)
            {
                Debug.Log("Play Music " + currentComicPanel.audioName);
                KJCanary.PlayRenderedMusic(currentComicPanel.audioName);
            }

            // An empty ambientName leaves the current background music alone; "NULL" stops it
            // without starting another.
            if (currentComicPanel.ambientName.Length > 0)
            {

                KJCanary.Singleton.StopBGMusic();
                if (currentComicPanel.ambientName != "NULL")
                {
                    KJCanary.Singleton.PlayBGMusic(currentComicPanel.ambientName);
                }

            }

            KJTime.Add(Ontab, currentComicPanel.terminateTime);
        }

        
    }

    private void StopAudio()
    {
    }

    public void OnSkip()
    {
        // Clears every KJTime timer, including the pending Ontab.
        KJTime.RemoveAll();
		 
		// The fight's start story runs only for panels flagged to check for it, and never during a
		// replay from the cinematic screen.
		if(Profile.Singleton.Fight.startScript != null && currentComicPanel.checkForFightStart == true && !Profile.Singleton.globalManager.replayCinematic)
		{
			Profile.Singleton.globalManager.GoToStoryScene(Profile.Singleton.Fight.startScript, delegate { GoToNextScene(); });
		}
		else
		{
			GoToNextScene();
		}
    }

    private void GoToNextScene()
    {
        // Replays return to the cinematic select screen whatever endScene says.
        if (Profile.Singleton.globalManager.replayCinematic)
        {
            KJSingleton<KJCore>.Singleton.FadeToScene( "CinematicSelect");
        }
        else if (currentComicPanel.endScene == "Credit"&& Profile.Singleton.Star> 0)
        {
            KJSingleton<KJCore>.Singleton.FadeToScene( "Legend");
        }
        else
        {
            KJSingleton<KJCore>.Singleton.FadeToScene( currentComicPanel.endScene);
        }
    }
    public void Ontab()
    {
        KJTime.Remove(Ontab);
        // In play-all mode the chain continues even when nextComicId is "NULL", because Start
        // replaces the id with the next list entry.
        if (currentComicPanel.nextComicId != "NULL" || Profile.Singleton.globalManager.playAllComic)
        {
            Profile.Singleton.globalManager.comicPanel = currentComicPanel.nextComicId;
            KJSingleton<KJCore>.Singleton.FadeToScene("Comic");
        }
        else
        {
            OnSkip();
        }
    }
}
