/*
 * Plays the rewarded video for a chosen bonus and then moves on to Victory. If showAdsReward is
 * set and a video is loaded, it is shown with callbacks. Otherwise the bonus factors are reset to
 * 1 at once. In every case FadeToVictory is scheduled through KJTime.
 */
using UnityEngine;

public class AdsScene : MonoBehaviour
{

    private bool isExiting;
	private bool gainReward = false;
	private string scene = "Map";

    // Use this for initialization
    void Start()
	{

        if (Profile.Singleton.globalManager.showAdsReward)
        {
            gainReward = false;
            if (AdmobManager.Singleton.IsVideoReady())
            {

                // The callbacks are set just before Show because AdsRewardedVdo.LoadAds clears
                // both on every load. The close callback fires only when no reward was granted.
                AdmobManager.Singleton.SetVdoDelegate(GoToVictorySceneWithBonus, GoToVictorySceneWithOutBonus);
                AdmobManager.Singleton.ShowRewardedVideoAd();
            }
            else
            {
                GoToVictorySceneWithOutBonus();
            }
        }

		// This runs even when a video was just shown. The isExiting flag keeps FadeToVictory from
		// fading more than once.
		GoToVictoryScene ();
        
    }

	private void GoToVictorySceneWithBonus()
	{
		gainReward = true;
	}

	private void GoToVictoryScene()
	{
		KJTime.Add(FadeToVictory, 1.2f, 1);
	}

    private void GoToVictorySceneWithOutBonus()
	{
		// The factors stored by AdsRewardedScene are kept only when the reward callback has
		// already set gainReward.
		if (!gainReward)
		{
			Profile.Singleton.globalManager.goldBonusFactor = 1f;
			Profile.Singleton.globalManager.xpBonusFactor = 1f;
		}
	}

    private void FadeToVictory()
    {
        if (isExiting)
        {
            return;
        }

        isExiting = true;
        KJSingleton<KJCore>.Singleton.FadeToScene("Victory");

    }

}
