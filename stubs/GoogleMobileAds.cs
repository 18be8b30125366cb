// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api). Nothing is fetched: each LoadAd loads a blank
// placeholder at once, and Show prints a line that names the ad shown.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static string appId;

		public static void Initialize(string appId) => MobileAds.appId = appId;
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		public event EventHandler OnAdLoaded;

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public event EventHandler OnAdOpening;

		public event EventHandler OnAdLeavingApplication;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);

		public void Show() => Console.WriteLine("ad shown: banner");
	}

	public class InterstitialAd
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
		}

		public void Show() => Console.WriteLine("ad shown: interstitial");
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		public void LoadAd(AdRequest request, string adUnitId)
		{
		}

		public void Show() => Console.WriteLine("ad shown: rewarded video");
	}
}
