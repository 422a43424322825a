using UnityEngine;
using Heyzap;
using UnityEngine.UI;

/// <summary>
/// Starts the Heyzap SDK when this object loads. showhey lets other objects trigger a Heyzap
/// interstitial.
/// </summary>
public class heyzap : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	}
	public void showhey()
	{
		HZInterstitialAd.Show ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
