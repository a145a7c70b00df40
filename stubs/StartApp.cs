// Stand-in for the StartApp ad SDK's Unity wrapper: no network. An ad loads at once, and a line
// is printed when an ad is loaded or shown and when the banner appears or goes.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }

		public static bool adLoaded, bannerShown;

		public static void loadAd()
		{
			if (!adLoaded) Console.WriteLine("StartApp: ad loaded");
			adLoaded = true;
		}

		public static void showAd()
		{
			if (adLoaded) Console.WriteLine("StartApp: ad shown");
			adLoaded = false;
		}

		public static void addBanner(BannerType type, BannerPosition position)
		{
			if (!bannerShown) Console.WriteLine("StartApp: banner shown");
			bannerShown = true;
		}

		public static void removeBanner(BannerPosition position)
		{
			if (bannerShown) Console.WriteLine("StartApp: banner removed");
			bannerShown = false;
		}

		// No exit ad: the back press is left to the game.
		public static bool onBackPressed(string gameObjectName) => false;
	}
}
