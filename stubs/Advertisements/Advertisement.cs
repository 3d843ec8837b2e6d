// Stand-in for the Unity Ads service: a plain replacement. No game id is set anywhere in the game, so
// no ad is ever ready; only a test's own call may make one ready.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool ready;

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			Console.WriteLine("ad: Unity Ads interstitial shown");
		}
	}
}
