/*
 * Wraps one full-page ad. RequestInterstitial must be called before ShowInterstitial, because the
 * interstitial field is null until then and after DestroyInterstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsInterstitial
{
    //FULL PAGE AD

    public int cooldown;

    private InterstitialAd interstitial;
    private const string adUnitId = "ca-app-pub-0000000000000000/0000000000";

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }

    public void DestroyInterstitial()
    {
        if (interstitial == null)
        {
            return;
        }

        interstitial.Destroy();
        interstitial = null;
    }

    public void RequestInterstitial()
    {
        // Any previous ad is destroyed before a new one is created, so at most one instance is
        // held.
        DestroyInterstitial();
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(CreateAdRequest());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // Cooldown is set to 1 only after an ad has actually shown and zoneMaxId is above 0.
            if (Profile.Singleton.zoneMaxId > 0)
            {
                cooldown = 1;
            }
        }
    }

}
