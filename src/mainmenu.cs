/*
 * Runs the main menu. On Start it forces landscape, hides the exit canvas and, on an Android
 * device only, starts and preloads interstitials from Unity Ads, AdMob, Heyzap and the
 * InterstitialAdTest component. Escape calls Exiitscreen, which tries an ad and then shows the
 * exit canvas; noexit hides it again. The other public methods load the Inappurchase scene, quit
 * the app, or open store, social and video links.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using MadLevelManager;
using Heyzap;
using admob;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class mainmenu : MonoBehaviour 
{
	public Canvas exitscreen;

	public InterstitialAdTest fbads;
		
	void Start()
	{
		// This replaces any value set in the Inspector. PlayLevel and Exiitscreen call fbads, so
		// an InterstitialAdTest must exist in the scene.
		fbads = FindObjectOfType(typeof(InterstitialAdTest)) as InterstitialAdTest;
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		exitscreen = exitscreen.GetComponent<Canvas> ();
		exitscreen.enabled = false;


		// This check keeps every ad SDK call out of the editor and out of non-Android builds.
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{

			Advertisement.Initialize(Adpack.Unity_ID);
			Admob.Instance ().initAdmob (Adpack.AD_MOB_ID, Adpack.AD_MOB_INTERSTITIAL_ID);

			Admob.Instance ().loadInterstitial ();

			HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.fetch ("default");
			fbads.LoadInterstitial();
			
		}
	
	}
	void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so Exiitscreen runs once a press.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Exiitscreen();
		}
	}
	
	public void PlayLevel () {
		
		fbads.ShowInterstitial();

		Application.LoadLevel ("Inappurchase");
       
	} 					
	
	public void Exit () {
		
		Application.Quit ();
	} 

	public void Exiitscreen () {
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			// An AdMob interstitial is preferred. fbads is used only when AdMob has none loaded.
			// The exit canvas opens in either case.
			if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
			} 
			else {

				fbads.ShowInterstitial();
				
				
				
			}
		}

		exitscreen.enabled = true;
	} 
	public void noexit()
	{
		exitscreen.enabled = false;
	}
	public void Rateus()
	{
		Application.OpenURL ("market://details?id="+Adpack.PACKAGE_NAME);
	}
	public void more()
	{
		Application.OpenURL (Adpack.MORE_APPS_URL);


	}

	public void fb() {
		
		
		Application.OpenURL (Adpack.clansfb);

	}
	public void extra()
	{
		
		Application.OpenURL (Adpack.clanstwitter);
		
	}
	public void yt()
	{
		
		Application.OpenURL ("https://www.youtube.com/channel/UCexamplechannel000000000");
		
	}
	public void twitter(){
		Application.OpenURL("twitter://user?user_id=1000000000");
		
		
	}

	public void cargame()
	{
		Application.OpenURL ("market://details?id="+"com.example.cardriver");
		
	}
	public void war()
	{
		Application.OpenURL ("market://details?id="+"com.example.Warofjungleking");
		
	}
	public void wild()
	{
		Application.OpenURL ("market://details?id="+"com.example.wildhunter");
		
	}
}
