// Stand-ins for the two Android plugins (Prime31's Facebook plugin and its AdMob plugin): a sign-in
// and sharing service and an ad service, not rebuilt. Facebook calls are printed; an interstitial
// is made ready by a request and used up when shown; the host (the ad network's part) can report a
// failed load. Nothing here sets the stored flag IsFacebookConnected.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) => Console.WriteLine(obj);
	}

	public static class FacebookAndroid
	{
		public static void init(bool printDebug) => Console.WriteLine($"FacebookAndroid.init({printDebug})");
		public static void logout() => Console.WriteLine("FacebookAndroid.logout()");

		public static void showDialog(string dialogType, Dictionary<string, string> options) =>
			Console.WriteLine($"FacebookAndroid.showDialog({dialogType}, {string.Join(", ", options.Select(kv => kv.Key + "=" + kv.Value))})");
	}
}

public static class AdMobAndroid
{
	static bool bReady;

	public static void requestInterstital(string interstitialUnitId)
	{
		Console.WriteLine($"AdMobAndroid.requestInterstital({interstitialUnitId})");
		bReady = true;
	}

	public static bool isInterstitalReady() => bReady;

	public static void displayInterstital()
	{
		Console.WriteLine("AdMobAndroid: interstitial shown");
		bReady = false;
	}
}

public static class AdMobAndroidManager
{
	public static event Action<string> interstitialFailedToReceiveAdEvent;

	/// <summary>The ad network's report of a failed load (the host's part).</summary>
	public static void interstitialFailedToReceiveAd(string error) => interstitialFailedToReceiveAdEvent?.Invoke(error);
}
