/*
 * Persistent entry point for ads. The singleton is created on first access on a GameObject kept
 * across scene loads. InitAds must run before any other member is used, because each one goes
 * straight through adsRewardedVdo or adsInterstitial. InitAds starts loading a rewarded video, but
 * an interstitial loads only after RequestInterstitial. The bonus factors are the multipliers
 * AdsRewardedScene stores before a rewarded video is offered.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;


public class AdmobManager : MonoBehaviour
{

    private static AdmobManager _Singleton;
    public AdsRewardedVdo adsRewardedVdo;
    public AdsInterstitial adsInterstitial;

    public static AdmobManager Singleton
    {
        get
        {
            // Unity's bool conversion is false for a destroyed component, so a destroyed manager
            // is also recreated.
            if (!_Singleton)
            {
                var gameObject = new GameObject("AdmobMananger");
                DontDestroyOnLoad(gameObject);
                _Singleton = gameObject.AddComponent<AdmobManager>();
            }

            return _Singleton;
        }
    }

    public void InitAds()
    {
        adsRewardedVdo = new AdsRewardedVdo();
        adsInterstitial = new AdsInterstitial();
        adsRewardedVdo.Init();
    }

    public const float XP_BONUS_FACTOR = 1.2f;
    public const float GOLD_BONUS_FACTOR = 1.2f;

    #region Rewarded Ads

    public void RequestRewardedVideoAd()
    {
        adsRewardedVdo.RequestRewardedVideoAd();
    }

    public void ShowRewardedVideoAd()
    {
        // Calls Show without checking IsLoaded. Callers check IsVideoReady first, as AdsScene
        // does.
        adsRewardedVdo.rewardBasedVideo.Show();
    }

    public void SetVdoDelegate(Action OnReward, Action OnClose)
    {
        adsRewardedVdo.SetVdoDelegate(OnReward, OnClose);
    }


    public bool IsVideoReady()
    {
        if (adsRewardedVdo.rewardBasedVideo.IsLoaded())
        {
            return true;
        }
        else
        {
            return false;
        }




    }
    #endregion

    #region  Interstitial

    public void RequestInterstitial()
    {
        adsInterstitial.RequestInterstitial();
    }

    public void ShowInterstitial()
    {
        adsInterstitial.ShowInterstitial();
    }



    #endregion
}
