// A plain stand-in for the Google Mobile Ads service, which can't be had here: a request fills at
// once, and showing an ad writes a line. Tests alone may set NoFill to leave requests unfilled.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		public static bool NoFill;
		readonly string mAdUnitId;
		bool mLoaded;

		public InterstitialAd(string adUnitId) { mAdUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { mLoaded = NoFill == false; }

		public bool IsLoaded() { return mLoaded; }

		public void Show()
		{
			if (mLoaded == true)
			{
				mLoaded = false;
				Console.WriteLine("Interstitial ad shown: " + mAdUnitId);
			}
		}
	}
}
