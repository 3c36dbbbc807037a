// Stand-in for the Google Mobile Ads (AdMob) plug-in: no ad network is reached; a shown ad is printed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string unit;
		readonly AdPosition position;
		bool loaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			unit = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) => loaded = true;

		public void Show()
		{
			if (loaded) Console.WriteLine("[Ad] AdMob banner " + unit + " at " + position);
		}
	}

	public class InterstitialAd
	{
		readonly string unit;
		bool loaded;

		public InterstitialAd(string adUnitId) => unit = adUnitId;
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			Console.WriteLine("[Ad] AdMob interstitial " + unit);
			loaded = false;
		}
	}
}
