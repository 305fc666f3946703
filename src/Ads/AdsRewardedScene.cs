/*
 * Offers an XP or gold bonus before the victory screen. Each choice stores the 1.2 factor and sets
 * showAdsReward, then fades to the "Ads" scene, where AdsScene resets the factor to 1 if the video
 * is not rewarded.
 */
using UnityEngine;

public class AdsRewardedScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void OnTapXpBonus()
    {
        Profile.Singleton.globalManager.xpBonusFactor = AdmobManager.XP_BONUS_FACTOR;
		Profile.Singleton.globalManager.showAdsReward = true;
        FadeToScene("Ads");
    }

    public void OnTabGoldBonus()
    {
        Profile.Singleton.globalManager.goldBonusFactor = AdmobManager.GOLD_BONUS_FACTOR;
        Profile.Singleton.globalManager.showAdsReward = true;
        FadeToScene("Ads");
    }

    private void FadeToScene(string scene)
    {
        KJSingleton<KJCore>.Singleton.FadeToScene(scene);
    }

    /// <summary>
    /// Goes straight to Victory without setting showAdsReward or any bonus factor.
    /// </summary>
    public void Skip()
    {
        FadeToScene("Victory");
    }
}
