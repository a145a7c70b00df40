// Stand-in for the Google Mobile Ads (AdMob) SDK: no network. Ads load at once, a shown
// interstitial is closed right away, and a line is printed when something is loaded or shown.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		bool shown;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { }

		public void LoadAd(AdRequest request) { }

		public void Show()
		{
			if (!shown) Console.WriteLine("AdMob: banner shown");
			shown = true;
		}

		public void Hide()
		{
			if (shown) Console.WriteLine("AdMob: banner hidden");
			shown = false;
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public event EventHandler AdClosed;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("AdMob: interstitial loaded");
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			Console.WriteLine("AdMob: interstitial shown");
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() => loaded = false;
	}
}
