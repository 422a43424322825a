// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }

		/// <summary>
		/// Here it is ready right after Initialize; Unity Ads is ready only once an ad has loaded.
		/// </summary>
		public static bool IsReady() { return initialized; }

		public static void Show()
		{
			Console.WriteLine(initialized ? "Unity Ads: ad shown" : "Unity Ads: not initialized, nothing shown");
		}
	}
}
