/*
 * Starts loading the Splash scene in the background with activation held back, then a coroutine
 * polls its progress each frame and releases the scene switch.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class AudioScene : MonoBehaviour {
    public UnityEngine.UI.Text textPourcentage;
    private bool estActive;

    private AsyncOperation async;

    public KJBar kjbar;

    // Use this for initialization
   private void Start () {
        estActive = true;

        async = SceneManager.LoadSceneAsync("Splash");
        async.allowSceneActivation = false;

        StartCoroutine(LevelCoroutine());
    }

    private IEnumerator LevelCoroutine()
    {
        float percentage = 0;

        // Unity holds progress at 0.9 while activation is disallowed, so dividing by 0.9 maps
        // loaded-but-not-activated to 100.
        while (async.progress < 0.9f)
        {
            percentage = (async.progress / 0.9f) * 100;
            
            Debug.Log(percentage+"   "+async.progress);
            yield return null;
        }
    
        async.allowSceneActivation = true;
        yield return async;

    }
}
