/*
 * Test component that loads Google Mobile Ads interstitial and rewarded video ads and shows them
 * from two on-screen buttons. Awake attaches logging handlers and sends the first load requests,
 * so ads are already being fetched before any button is pressed. The interstitial is used once:
 * its close handler destroys it, creates a replacement, attaches itself to the new instance and
 * requests again. The rewarded ad is a shared instance that asks for a new ad after it closes or
 * fails to load. Both show methods fall back to a load request when nothing is loaded yet.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobTest : MonoBehaviour
{
	public const string ADMOB_INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	public const string ADMOB_REWARDED_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
	
	private InterstitialAd _interstitial;
	private RewardBasedVideoAd _rewardedVid;

	void Awake()
	{
		InitAds();
	}

	void Start ()
	{
	}

	void Update ()
	{
	}

	void InitAds()
	{
		// Admob
		_interstitial = new InterstitialAd(ADMOB_INTERSTITIAL_ID);
		_interstitial.OnAdLoaded += (sender, e) => {
			Debug.Log ("Interstitial OnAdLoaded");
		};
		_interstitial.OnAdFailedToLoad += (sender, e) => {
			Debug.Log ("Interstitial OnAdFailedToLoad");
		};
		_interstitial.OnAdOpening += (sender, e) => {
			Debug.Log ("Interstitial OnAdOpening");
		};
		// Declared before it is assigned so the lambda can refer to itself and subscribe to each
		// replacement interstitial; the other interstitial handlers stay on the first instance
		// only.
		System.EventHandler<System.EventArgs> onClosed = null;
		_interstitial.OnAdClosed += onClosed = (sender, e) => {
			Debug.Log ("Interstitial OnAdClosed");
			_interstitial.Destroy();
			_interstitial = new InterstitialAd(ADMOB_INTERSTITIAL_ID);
			_interstitial.OnAdClosed += onClosed;
			RequestInterstitial();
		};
		_interstitial.OnAdLeavingApplication += (sender, e) => {
			Debug.Log ("Interstitial OnAdLeavingApplication");
			
		};
		RequestInterstitial();

		_rewardedVid = RewardBasedVideoAd.Instance;
		_rewardedVid.OnAdLoaded += (sender, e) => {
			Debug.Log ("Rewarded OnAdLoaded");
		};
		_rewardedVid.OnAdFailedToLoad += (sender, e) => {
			Debug.Log ("Rewarded OnAdFailedToLoad");
			RequestRewarded();
		};
		_rewardedVid.OnAdOpening += (sender, e) => {
			Debug.Log ("Rewarded OnAdOpening");
		};
		_rewardedVid.OnAdStarted += (sender, e) => {
			Debug.Log ("Rewarded OnAdStarted");
		};
		_rewardedVid.OnAdRewarded += (sender, e) => {
			Debug.Log ("Rewarded OnAdRewarded");
			
		};
		_rewardedVid.OnAdClosed += (sender, e) => {
			Debug.Log ("Rewarded OnAdClosed");
			RequestRewarded();
		};
		_rewardedVid.OnAdLeavingApplication += (sender, e) => {
			Debug.Log ("Rewarded OnAdLeavingApplication");
		};
		RequestRewarded();
	}

	void RequestInterstitial()
	{
		AdRequest request = new AdRequest.Builder().Build();
		_interstitial.LoadAd (request);
	}

	void RequestRewarded()
	{
		AdRequest request = new AdRequest.Builder().Build();
		// The shared rewarded instance takes the ad unit ID with each load request rather than
		// when it is created.
		_rewardedVid.LoadAd (request, ADMOB_REWARDED_ID);
	}

	public void ShowInterstitial()
	{
		if (_interstitial.IsLoaded ())
			_interstitial.Show ();
		else
			RequestInterstitial();
	}

	public void ShowRewarded()
	{
		if (_rewardedVid.IsLoaded())
			_rewardedVid.Show();
		else
			RequestRewarded();
	}

	void OnGUI()
	{
		// Centres the 300-pixel-wide buttons: on a 1080-pixel-wide screen the left edge is
		// (1080-300)/2 = 390.
		float width = (Screen.width-300f)/2f;
		float top = 100;

		if (GUI.Button (new Rect (width, top, 300, 100), "Show Interstitial")) 
		{
			Debug.Log ("Showing Interstitial Ad.");
			ShowInterstitial();
		}

		if (GUI.Button (new Rect (width, top + 200, 300, 100), "Show Rewarded")) 
		{
			Debug.Log ("Showing Rewarded Ad.");
			ShowRewarded();
		}
	}
}
