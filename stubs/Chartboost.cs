// Stand-in for the Chartboost SDK: nothing caches an interstitial, so none is ever ready.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static CBLocation HomeScreen = new CBLocation { name = "HomeScreen" };
		public string name;
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine("Chartboost: no interstitial ready at " + location.name + ", nothing shown");
		}
	}
}
