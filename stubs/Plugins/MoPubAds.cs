// A plain stand-in for the MoPub ads plug-in, not the plug-in itself: no ads are served. It prints
// which ad unit it loads, shows or hides, and the banner's state; an interstitial shows only once
// it is loaded.
using System;
using System.Collections.Generic;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _interstitialOnExit = "interstitial-exit";
	public static string _interstitialOnSelectionId = "interstitial-level-selection";

	static readonly HashSet<string> loaded = new HashSet<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Console.WriteLine("[ads] banner " + adUnitId + " at " + position);
	}

	public static void showBanner() { Console.WriteLine("[ads] banner shown"); }

	public static void hideBanner() { Console.WriteLine("[ads] banner hidden"); }

	public static void loadAd(string adUnitId)
	{
		loaded.Add(adUnitId);
		Console.WriteLine("[ads] loads " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Console.WriteLine("[ads] " + (loaded.Contains(adUnitId) ? "shows " : "has not loaded ") + adUnitId);
	}
}
