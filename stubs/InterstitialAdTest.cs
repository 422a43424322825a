// Stand-in for the Audience Network interstitial sample script: a loaded interstitial is ready
// and is used up when shown.
using System;
using UnityEngine;

public class InterstitialAdTest : MonoBehaviour
{
	bool loaded;

	public void LoadInterstitial() { loaded = true; }

	public void ShowInterstitial()
	{
		Console.WriteLine(loaded ? "Audience Network: interstitial shown" : "Audience Network: no interstitial ready, nothing shown");
		loaded = false;
	}
}
