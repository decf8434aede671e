// Stand-in for the ad service's script (GoogleMobileAdsDemoScript): no network. It keeps whether a
// banner exists and is visible and whether an interstitial is loaded (showing one uses it up), and
// reports each event to the host's console.
using UnityEngine;

public class GoogleMobileAdsDemoScript
{
	public static BannerView bannerView;
	public static bool interstitialLoaded;

	public static void RequestBanner()
	{
		bannerView = new BannerView();
		Host.Report("ad: banner requested");
	}

	public static void RequestInterstitial()
	{
		interstitialLoaded = true;
		Host.Report("ad: interstitial requested");
	}

	public static void ShowInterstitial()
	{
		Host.Report(interstitialLoaded ? "ad: interstitial shown" : "ad: interstitial not loaded");
		interstitialLoaded = false;
	}
}

public class BannerView
{
	public bool visible = true;

	public void Show()
	{
		visible = true;
		Host.Report("ad: banner shown");
	}

	public void Hide()
	{
		visible = false;
		Host.Report("ad: banner hidden");
	}
}
