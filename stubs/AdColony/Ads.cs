// Stand-in for the AdColony ad SDK: a plain replacement. A requested ad for a configured zone is handed
// to the OnRequestInterstitial handlers, and showing one prints it.
using System;

namespace AdColony
{
	public class AppOptions
	{
	}


	public class AdOptions
	{
	}


	public class InterstitialAd
	{
		public string ZoneId;
	}


	public static class Ads
	{
		static string[] zones = new string[0];

		public static event Action<InterstitialAd> OnRequestInterstitial;

		public static void Configure(string appId, AppOptions appOptions, string[] zoneIds)
		{
			zones = zoneIds;
		}

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			if (Array.IndexOf(zones, zoneId) >= 0 && OnRequestInterstitial != null)
			{
				OnRequestInterstitial(new InterstitialAd { ZoneId = zoneId });
			}
		}

		public static void ShowAd(InterstitialAd ad)
		{
			Console.WriteLine("ad: AdColony interstitial shown (zone " + ad.ZoneId + ")");
		}
	}
}
