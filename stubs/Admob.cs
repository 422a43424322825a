// Stand-in for the AdMob plug-in: a loaded interstitial is ready and is used up when shown.
using System;

namespace admob
{
	public class AdSize
	{
		public static AdSize SmartBanner = new AdSize();
	}

	public static class AdPosition
	{
		public const int TOP_CENTER = 2;
	}

	public class Admob
	{
		static Admob instance = new Admob();
		bool loaded;

		public static Admob Instance() { return instance; }

		public void initAdmob(string bannerId, string interstitialId) { }

		/// <summary>
		/// In this stub the ad is ready at once, while the plug-in is ready only after a network
		/// load finishes.
		/// </summary>
		public void loadInterstitial() { loaded = true; }

		public bool isInterstitialReady() { return loaded; }

		public void showInterstitial()
		{
			Console.WriteLine(loaded ? "AdMob: interstitial shown" : "AdMob: no interstitial ready, nothing shown");
			loaded = false;
		}

		public void showBannerRelative(AdSize size, int position, int marginY, string name)
		{
			Console.WriteLine("AdMob: banner " + name + " shown");
		}

		public void removeBanner(string name)
		{
			Console.WriteLine("AdMob: banner " + name + " removed");
		}
	}
}
