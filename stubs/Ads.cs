// Stand-ins for the ad services, which are not rebuilt here: Chartboost and the Unity Ads helper
// each write one line saying what they would cache or show.
using System;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Default
	}

	public static class Chartboost
	{
		public static void cacheInterstitial (CBLocation location)
		{
			Console.WriteLine ("Chartboost would cache an interstitial at " + location);
		}

		public static void showInterstitial (CBLocation location)
		{
			Console.WriteLine ("Chartboost would show an interstitial at " + location);
		}
	}
}

public static class UnityAdsHelper
{
	public static void ShowAd ()
	{
		Console.WriteLine ("Unity Ads would show an ad");
	}
}
