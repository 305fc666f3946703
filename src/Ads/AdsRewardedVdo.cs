using System;
using UnityEngine;
using GoogleMobileAds.Api;


public class  AdsRewardedVdo{
	//VDO
	public RewardBasedVideoAd rewardBasedVideo;
	private const string adUnitId ="ca-app-pub-0000000000000000/0000000000";   
	private Action OnReward;
	private Action OnClose;
	private bool isVdoRewarded = false;
	public bool adsLoadedComplete = false;
	private int failToLoadVdoCount = 30;
	private int failtoLoadInterstitial = 30;

	/// <summary>
	/// Call this once. The ad instance is shared, so a second call would subscribe every handler
	/// again.
	/// </summary>
	public void Init(){
		// Get singleton reward based video ad reference.
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		// Called when an ad request has successfully loaded.
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		// Called when an ad request failed to load.
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		// Called when the video starts playing.
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;

		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		// Called when the ad is closed.
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		// Called when the ad click caused the user to leave the application.
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		LoadAds();
	}

	// Returns a default ad request.
	private AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder()
				.Build();
	}

	public void RequestRewardedVideoAd(){

		// A reload is also needed after a close, which clears adsLoadedComplete.
		if (!rewardBasedVideo.IsLoaded() || !adsLoadedComplete)
		{
			LoadAds();
		}
	}

	public void SetVdoDelegate(Action OnReward ,Action OnClose)
	{
		this.OnReward = OnReward;
		this.OnClose = OnClose;
	}

	public void LoadAds(){

		// Every load, including each failure retry, clears the callbacks. SetVdoDelegate must
		// therefore come after the last load and before Show.
		isVdoRewarded = false;
		OnReward = null;
		OnClose = null;

		rewardBasedVideo.LoadAd(CreateAdRequest(),adUnitId);
	}

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		Debug.Log("Ads has been loaded");
		adsLoadedComplete = true;
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Ads has been loaded fail");
		// Up to 30 automatic retries are allowed. The count goes back to 30 whenever a video
		// starts playing.
		if (failToLoadVdoCount > 0)
		{
			failToLoadVdoCount--;
			LoadAds ();
		}
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		Debug.Log("Gob job give them reward");

        isVdoRewarded = true;
        if (OnReward != null)
		    OnReward();
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{

        // OnClose means closed without reward. isVdoRewarded stays set until the next LoadAds.
        if (!isVdoRewarded && OnClose != null)
		    OnClose();
        adsLoadedComplete = false;
        // The callbacks run before this, because LoadAds nulls them.
        LoadAds();
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		Debug.Log("App terminate");
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
		failToLoadVdoCount = 30;
	}

}
