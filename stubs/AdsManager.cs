// Stand-in for the ad service, which is not part of this code: prints what would be shown.
using System;

/// <summary>
/// Shows ads; here it only says which ad would be shown.
/// </summary>
public static class AdsManager {

	public static void ShowBanner ()
	{
		Console.WriteLine ("AdsManager: banner ad shown");
	}

	public static void ShowUnityInterstitial ()
	{
		Console.WriteLine ("AdsManager: interstitial ad shown");
	}
}
