// Stand-in for the Heyzap ads SDK: a fetched interstitial is ready and is used up when shown.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 1;

		public static void Start(string publisherId, int flags)
		{
			Console.WriteLine("Heyzap: started");
		}
	}

	public static class HZInterstitialAd
	{
		static bool fetched;

		public static void fetch(string tag) { fetched = true; }

		public static bool IsAvailable() { return fetched; }

		public static void Show()
		{
			Console.WriteLine(fetched ? "Heyzap: interstitial shown" : "Heyzap: no interstitial ready, nothing shown");
			fetched = false;
		}
	}
}
