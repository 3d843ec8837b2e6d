// Stand-in for the Google Mobile Ads (AdMob) SDK: a plain replacement. A loaded interstitial shows once,
// printing it; the other types are those that src/GoogleMobileAds/Common names.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}


	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (loaded)
			{
				loaded = false;
				Console.WriteLine("ad: AdMob interstitial shown");
			}
		}

		public void Destroy()
		{
			loaded = false;
		}
	}


	public class AdFailedToLoadEventArgs : EventArgs
	{
	}


	public class CustomNativeEventArgs : EventArgs
	{
	}


	public class AdSize
	{
	}


	public enum AdPosition
	{
	}
}
