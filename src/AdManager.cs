/*
 * Loads AdMob banner, interstitial and rewarded-video ads when the scene starts, and exposes
 * public methods that other scripts call through the static instance to show them. Start
 * initializes the SDK first, then requests all three ads and shows the banner. Each request builds
 * a fresh AdRequest. Only the banner has event handlers: when it loads it is shown again, and when
 * it fails to load a new banner is requested, which also registers handlers on the new BannerView.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	/// <summary>
	/// The first AdManager to wake claims this; later copies leave it unchanged and are only
	/// reachable directly.
	/// </summary>
	public static AdManager instance;

	private BannerView bannerAD;

	private InterstitialAd intersitialAd;

	private RewardBasedVideoAd rewardBasedVideoAd;

	private string App_ID = "YOUR_ADMOB_APP_ID";

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private void Start()
	{
		MobileAds.Initialize(App_ID);
		RequestBanner();
		RequestInterstitial();
		RequestVideoAD();
		Display_Banner();
	}

	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		bannerAD = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Handlers are attached before LoadAd so the load result events reach this object.
		HanderADEvents();
		AdRequest request = new AdRequest.Builder().Build();
		bannerAD.LoadAd(request);
	}

	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		intersitialAd = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		intersitialAd.LoadAd(request);
	}

	private void RequestVideoAD()
	{
		string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
		rewardBasedVideoAd = RewardBasedVideoAd.Instance;
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideoAd.LoadAd(request, adUnitId);
	}

	public void Display_Banner()
	{
		bannerAD.Show();
	}

	public void Display_Interstitial()
	{
		intersitialAd.Show();
	}

	public void Display_VideoAD()
	{
		rewardBasedVideoAd.Show();
	}

	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		Display_Banner();
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		RequestBanner();
	}

	public void HandleOnAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeavingApplication event received");
	}

	private void HanderADEvents()
	{
		bannerAD.OnAdLoaded += HandleOnAdLoaded;
		bannerAD.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		bannerAD.OnAdOpening += HandleOnAdOpened;
		bannerAD.OnAdLeavingApplication += HandleOnAdLeavingApplication;
	}
}
