// Stand-ins for the ad SDKs and the store links: each call prints one line and shows nothing; no ad network or store
// is reached, and the addresses are placeholders.
using System;
using UnityEngine;

namespace PelderixAdSdk
{
	public static class MelrovikAds
	{
		public const int BannerTopLeftPosition = 0;

		public static void getBanner(string placement, int position, bool show)
		{
			Console.WriteLine("ad: banner for " + placement + " (stand-in, nothing shown)");
		}

		public static void getInterestitial(string placement)
		{
			Console.WriteLine("ad: interstitial for " + placement + " (stand-in, nothing shown)");
		}

		public static void destroyBanners()
		{
			Console.WriteLine("ad: banners removed");
		}
	}
}

public static class AlternateAdCall
{
	public static void CallInterstitialAd(string placement)
	{
		Console.WriteLine("ad: interstitial for " + placement + " (stand-in, nothing shown)");
	}
}

public static class AdNetworkID_Android
{
	public const string MORE_APPS_URL = "https://store.invalid/more-apps";
	public const string Rate_US_URL = "https://store.invalid/rate-us";
}

/// <summary>The component on the "UnityAds" object.</summary>
public class UnityAdsController : MonoBehaviour
{
	void ShowUnityVideo()
	{
		Console.WriteLine("ad: video (stand-in, nothing shown)");
	}
}
