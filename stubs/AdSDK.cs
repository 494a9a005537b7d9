// Stand-in for the ad service, not the service itself: it prints that an interstitial was shown.
using System;

public static class AdSDK
{
	public static void ShowIntersisialAd()
	{
		Console.WriteLine("Ad: interstitial shown");
	}
}
