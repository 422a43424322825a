/*
 * Runs one parking level, picked by MadLevel.arguments (L1 to L6). Start hides every level object,
 * then turns on the car, flag, kids and first target for that level and sets the countdown. Update
 * counts the timer down and advances multi-stage targets when s rises while schools is false. On
 * levelup it adds the level's score, saves it, queues an ad and the success window, and marks the
 * level completed. The window coroutines swap cam1 (car driving) for cam2 (car frozen) and end by
 * setting Time.timeScale to 0. The public button methods set it back.
 */
using UnityEngine;
using System.Collections;
using MadLevelManager;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using ChartboostSDK;
using admob;
using UnityStandardAssets.Vehicles.Car;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class parking : MonoBehaviour {

	public InterstitialAdTest fbads;
	public GameObject parking_canvas;
	public GameObject score_canvas;
	
	/// <summary>
	/// Indexed by gameplay.count. cam1 and cam2 use the same index, so all three arrays must cover
	/// it.
	/// </summary>
	public GameObject[] Playercar;
	
	public GameObject success;
	public GameObject failed;
	public GameObject pause;
	public GameObject StartCanvas;
	public GameObject ratecanvas;

	/// <summary>
	/// Index n pairs with lookAt.enemy[n]. For example, L5 starts on object 6 and then enables 7, 8
	/// and 13, the same entries the arrow turns to as sr rises.
	/// </summary>
	public GameObject [] parking_objects;
	public Transform[] locations;
	
	
	
	private float health ;
	private int totalScore;
	public Text TotalTextScore;
	
	public Text timetext;
	private bool scoreAdded;
	
	public AudioClip ohno;
	public AudioClip nice;
	
	private bool completed;
	/// <summary>
	/// Other components set this to true. Update consumes it once per level end and resets it to
	/// false.
	/// </summary>
	[HideInInspector]public bool levelup ;
	[HideInInspector]public bool levelfail ;
	
	public GameObject[] flags;
	public lookAt arrow;

	/// <summary>
	/// Stage counter raised by Updatetarget. Update reacts when it reaches 1, 2 or 3 for the
	/// current level.
	/// </summary>
	public int s;

	/// <summary>
	/// Counts down in scaled seconds, so it stops while Time.timeScale is 0.
	/// </summary>
	private float timeRemaining;
	private bool timeUp;
	public float totalTime;

	

	
	
	public GameObject[] cam2;
	public GameObject[] cam1;

	public Text[] ptexts;

	public GameObject[] kids;
	/// <summary>
	/// Gates the stage blocks in Update. Each block needs this false and sets it back to true, so a
	/// stage fires once each time it is cleared. Setting it true here stops any stage from running
	/// at load.
	/// </summary>
	public bool schools;

	void Start ()
	{
		schools = true;

		SetTimerText();
		arrow = FindObjectOfType(typeof(lookAt)) as lookAt;
		
		
		
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		fbads = FindObjectOfType(typeof(InterstitialAdTest)) as InterstitialAdTest;
		
		levelup =false;
		scoreAdded = false;
		// Reads 0 if the key has never been saved.
		totalScore = PlayerPrefs.GetInt ("TotalScore");
		SetscoreText();
		
		levelfail = false;
		
		Time.timeScale = 1;
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			
			Advertisement.Initialize(Adpack.Unity_ID);
			// Any existing defaultBanner is removed before a banner with that name is shown again
			// at the top centre.
			Admob.Instance ().removeBanner ("defaultBanner");
			Admob.Instance ().initAdmob (Adpack.AD_MOB_ID, Adpack.AD_MOB_INTERSTITIAL_ID);
			Admob.Instance ().showBannerRelative(AdSize.SmartBanner, AdPosition.TOP_CENTER, 0, "defaultBanner");


			HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

			Admob.Instance ().loadInterstitial ();
			HZInterstitialAd.fetch ("default");
			
			fbads.LoadInterstitial();
			
		}



		// Every level object starts inactive. The level blocks below then turn on only what their
		// level uses, so these arrays can hold the objects of all six levels.
		for (int i = 0; i<parking_objects.Length; i++) 
		{
			parking_objects[i].SetActive(false);
		}
		for (int i = 0; i<flags.Length; i++) 
		{
			flags[i].SetActive(false);
		}

		for (int i = 0; i<ptexts.Length; i++) 
		{
			ptexts[i].enabled =false;
		}

		for (int i = 0; i<Playercar.Length; i++) 
		{
			Playercar[i].SetActive (false);
		}
		
		for (int i = 0; i<cam2.Length; i++) 
		{
			cam2[i].SetActive(false);
		}
		
		for (int i = 0; i<cam1.Length; i++) 
		{
			cam1[i].SetActive(false);
		}

		for (int i = 0; i<kids.Length; i++) 
		{
			kids[i].SetActive(false);
		}
		
		score_canvas.SetActive (false);
		
		// The level opens with the car frozen and seen through cam2. startok later switches to
		// cam1 and lifts the freeze.
		cam1 [gameplay.count].SetActive (false);
		cam2 [gameplay.count].SetActive (true);
		Playercar[gameplay.count].SetActive(true);
		
		Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		
		
		ratecanvas.SetActive(false);
		
		// The coroutine runs alongside the rest of Start. Three seconds later it stops time while
		// StartCanvas waits for startok.
		StartCoroutine (startwindow ());
		
		parking_canvas.SetActive(false);
		

		success.SetActive (false);
		failed.SetActive (false);
		pause.SetActive (false);
		StartCanvas.SetActive (false);

		if (MadLevelManager.MadLevel.arguments == "L1") {
			
			timeRemaining = 150;
			s = 0;
			flags[0].SetActive(true);
			parking_objects[0].SetActive(true);
			kids[0].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "L2") {
			
			timeRemaining = 180;
			s = 0;
			flags[1].SetActive(true);
			parking_objects[1].SetActive(true);

			kids[1].SetActive(true);
			kids[2].SetActive(true);

			Playercar[gameplay.count].transform.position = locations[0].transform.position;
			// Rotate is relative to the car's current orientation, so L2 turns the car 180 degrees
			// about Y from where it was placed.
			Playercar[gameplay.count].transform.Rotate(0,180,0);
		}
		if (MadLevelManager.MadLevel.arguments == "L3") {
			
			timeRemaining = 250;
			s = 0;
			flags[2].SetActive(true);
			Playercar[gameplay.count].transform.position = locations[1].transform.position;
			Playercar[gameplay.count].transform.Rotate(0,180,0);
			parking_objects[2].SetActive(true);


			kids[3].SetActive(true);

		}
		if (MadLevelManager.MadLevel.arguments == "L4") {
			
			timeRemaining = 250;
			s = 0;
			flags[3].SetActive(true);
			Playercar[gameplay.count].transform.position = locations[2].transform.position;
			Playercar[gameplay.count].transform.Rotate(0,90,0);
			parking_objects[4].SetActive(true);
			kids[6].SetActive(true);
			
		}
		if (MadLevelManager.MadLevel.arguments == "L5") {
			
			timeRemaining = 300;
			s = 0;
			parking_objects[6].SetActive(true);
			flags[4].SetActive(true);

			Playercar[gameplay.count].transform.position = locations[3].transform.position;
			Playercar[gameplay.count].transform.Rotate(0,270,0);

			kids[9].SetActive(true);
		}
		if (MadLevelManager.MadLevel.arguments == "L6") {
			
			timeRemaining = 300;
			s = 0;
			parking_objects[9].SetActive(true);
			flags[5].SetActive(true);
			kids[14].SetActive(true);
			Playercar[gameplay.count].transform.position = locations[4].transform.position;
			Playercar[gameplay.count].transform.Rotate(0,60,0);

		}
		// Keeps the level's full duration, for example 150 for L1.
		totalTime = timeRemaining;
		
	}
	
	public void SetTimerText()
	{
		// f0 rounds to whole seconds, so 149.6 shows as 150.
		timetext.text = timeRemaining.ToString("f0");
		
	}

	
	public void SetscoreText()
	{
		TotalTextScore.text =  totalScore.ToString();
		
	}


	IEnumerator Ad1()
	{
		yield return new WaitForSeconds(1.5f);

		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			

			if (Advertisement.IsReady()) {
				Advertisement.Show();

			}
			else if(Admob.Instance().isInterstitialReady())
			{
				Admob.Instance ().showInterstitial();
			}


		}

	}
	IEnumerator Ad2()
	{
		yield return new WaitForSeconds(1.5f);
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			
			
			fbads.ShowInterstitial();
			
			
			
		}
	}
	IEnumerator Ad3()
	{
		yield return new WaitForSeconds(1.5f);

		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			if (Advertisement.IsReady()) {
				Advertisement.Show();
				
			}
			else 
			{
				
				fbads.ShowInterstitial();


				
				
			}
			
		}
	}
	IEnumerator Ad4() {
		yield return new WaitForSeconds(1.5f);
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			if (Advertisement.IsReady()) {
				Advertisement.Show();  
			}
			else {
				
				HZInterstitialAd.Show ();
			}
		}
		
	}
	IEnumerator Ad5()
	{
		yield return new WaitForSeconds(1.5f);
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			
			
			
			fbads.ShowInterstitial();

		}
	}
	// Update is called once per frame
	void Update () 
	{
		
		arrow = FindObjectOfType(typeof(lookAt)) as lookAt;
		
		if(timeRemaining > 0.0f)
		{
			timeRemaining -= Time.deltaTime;
			SetTimerText();
		}
		
		// timeUp latches, so levelfail is raised only once when the countdown reaches zero.
		if (timeRemaining<=0 && !timeUp) {
			
			timeUp = true;
			levelfail =true;
		}
		
		if (levelfail)
		{
			
			StartCoroutine(failwindow());
			// Cleared right away so failwindow starts only once.
			levelfail = false;
			
		}

		if (MadLevelManager.MadLevel.arguments == "L1") {

			// Each stage step opens the parking window, advances the arrow with Updatetarget(1)
			// and turns on the next target. Because s and arrow.sr both rise by one per stage,
			// they stay equal.
			if (s==1 && !schools) {

				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[12].SetActive(true);
				schools = true;
			}
			// Order of the reward: add the score and save it, refresh the text, queue the ad and
			// the success window, then mark the level completed. Example: with 1200 saved, L1
			// brings the total to 1700.
			if (levelup) {
				
				Updatescore (500);
				Debug.Log (totalScore);
				SetscoreText ();
				
				StartCoroutine (Ad1 ());
				StartCoroutine (Suceeswindow ());
				
				MarkLevelCompleted ();
				levelup = false;
			}
		}
		
		if (MadLevelManager.MadLevel.arguments == "L2") {
			
			if (s==1 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[13].SetActive(true);
				schools = true;
			}
			if (levelup) {
				
				Updatescore ( 700);
				SetscoreText ();
				
				// L2 and L5 show only the fbads interstitial. L1 and L6 use Ad1, L3 uses Ad3 and
				// L4 uses Ad4.
				StartCoroutine (Ad2 ());
				StartCoroutine (Suceeswindow ());
				
				MarkLevelCompleted ();
				levelup = false;
			}
		}
		if (MadLevelManager.MadLevel.arguments == "L3") {
			
			if (s==1 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[3].SetActive(true);

				kids[4].SetActive(true);
				kids[5].SetActive(true);
				schools = true;
				
			}
			
			if (s==2 && !schools) {

				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[14].SetActive(true);
				schools = true;
			}
			if (levelup) {
				
				Updatescore ( 800);
				SetscoreText ();
				
				StartCoroutine (Ad3 ());
				StartCoroutine (Suceeswindow ());
				
				MarkLevelCompleted ();
				levelup = false;
			}
		}
		if (MadLevelManager.MadLevel.arguments == "L4") {
			
			if (s==1 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[5].SetActive(true);

				kids[7].SetActive(true);
				kids[8].SetActive(true);
				schools = true;
			}

			if (s==2 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[12].SetActive(true);
				schools = true;
			}
			if (levelup) {
				
				Updatescore ( 1000);
				SetscoreText ();
				
				StartCoroutine (Ad4 ());
				StartCoroutine (Suceeswindow ());
				
				MarkLevelCompleted ();
				levelup = false;
			}
		}
		if (MadLevelManager.MadLevel.arguments == "L5") {
			
			if (s==1 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[7].SetActive(true);
				kids[10].SetActive(true);
				kids[11].SetActive(true);

				schools = true;
			}
			if (s==2 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[8].SetActive(true);

				kids[12].SetActive(true);
				kids[13].SetActive(true);
				schools = true;
			}

			// L5 and L6 have three stages, L3 and L4 have two, and L1 and L2 have one.
			if (s==3 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[13].SetActive(true);
				schools = true;
			}
			if (levelup) {
				
				Updatescore ( 2000);
				SetscoreText ();
				
				StartCoroutine (Ad5 ());
				StartCoroutine (Suceeswindow ());
				
				MarkLevelCompleted ();
				levelup = false;
			}
		}
		if (MadLevelManager.MadLevel.arguments == "L6") {
			
			if (s==1 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[10].SetActive(true);

				kids[15].SetActive(true);
				kids[16].SetActive(true);
				schools = true;
			}
			if (s==2 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[11].SetActive(true);
				kids[17].SetActive(true);
				kids[18].SetActive(true);
				kids[19].SetActive(true);
				schools = true;
			}

			if (s==3 && !schools) {
				
				StartCoroutine (parkwindow());
				arrow.Updatetarget (1);
				parking_objects[14].SetActive(true);
				schools = true;
			}
			if (levelup) {
				
				Updatescore ( 3000);
				SetscoreText ();
				
				StartCoroutine (Ad1());
				StartCoroutine (Suceeswindow ());
				
				MarkLevelCompleted ();
				levelup = false;
			}
		}

		
		
		// Unlike paused(), Escape shows the pause panel without changing Time.timeScale or the
		// cameras. Heyzap is tried before AdMob.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			pause.SetActive (true);

			if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
			{
				if (HZInterstitialAd.IsAvailable()) {
					HZInterstitialAd.Show ();
				}
				else if (Admob.Instance ().isInterstitialReady ()) {
					Admob.Instance ().showInterstitial ();
				} 

				
			}
		}
	}
	
	
	
	public void nextLevel() {
		
		Application.LoadLevel("MadLevel");
		
	}
	public void later() {
		
		
		
		
		StartCoroutine(laterwindow());
		
		
	}
	/// <summary>
	/// Adds targ to the stage count, so passing 1 moves one stage forward.
	/// </summary>
	public void Updatetarget ( int targ) {
		
		s = s + targ;
		
	}
	public void Updatescore(int scr) {
		
		
		totalScore = totalScore + scr;
		// Saved on every award, so the total carries across scene loads.
		PlayerPrefs.SetInt ("TotalScore", totalScore);
	}
	
	
	public void paused()
	{

		cam2 [gameplay.count].SetActive (true);
		cam1 [gameplay.count].SetActive (false);
		pause.SetActive (true);
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			if (HZInterstitialAd.IsAvailable()) {
				HZInterstitialAd.Show ();

			}
			else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
			} 
		}
		// Set last, after the ad calls. This stops the timer and any coroutine waiting on scaled
		// time.
		Time.timeScale= 0.0f;
	}
	public void resume()
	{
		
		// Runs as a coroutine so the camera swap can wait two seconds after play resumes.
		StartCoroutine(resumewindow());
	}



	public void Resrat () {
		
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			if (HZInterstitialAd.IsAvailable()) {
				HZInterstitialAd.Show ();
				
			}
			else {
				
				fbads.ShowInterstitial();
				
				
				
			}
		}
		
		// Reloads the current scene. Start then resets timeScale and all level state.
		Application.LoadLevel (Application.loadedLevel);
		
	} 
	
	
	IEnumerator failwindow()
	{
		cam1 [gameplay.count].SetActive (false);
		cam2 [gameplay.count].SetActive (true);
		// These waits use scaled time: the failed panel appears after 2 s and play freezes 2 s
		// after that.
		yield return new WaitForSeconds(2);
		failed.SetActive (true);
		yield return new WaitForSeconds(2);
		Time.timeScale= 0.0f;
	}
	IEnumerator Suceeswindow()
	{
		// Freezing the rigidbody stops the car at once, before any wait.
		Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		cam1 [gameplay.count].SetActive (false);
		cam2 [gameplay.count].SetActive (true);
		yield return new WaitForSeconds(2);
		success.SetActive (true);
		
		
		
		yield return new WaitForSeconds(2);
		Time.timeScale= 0.0f;
		
		
	}
	IEnumerator startwindow()
	{
		
		// Asks Chartboost for an interstitial at the home-screen location before the start panel
		// appears.
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
		yield return new WaitForSeconds(2);
		StartCanvas.SetActive (true);
		yield return new WaitForSeconds(1);
		Time.timeScale= 0.0f;
		
		
	}private IEnumerator resumewindow()
	{	
		// timeScale must be restored before the wait, because WaitForSeconds never finishes while
		// the scale is 0.
		Time.timeScale= 1.0f;
		pause.SetActive (false);
		yield return new WaitForSeconds(2);
		cam2 [gameplay.count].SetActive (false);
		cam1 [gameplay.count].SetActive (true);
	}
	
	private IEnumerator laterwindow()
	{
		// Undoes ratwind for the same reason as resumewindow: time starts first, then the camera
		// swap waits.
		Time.timeScale= 1.0f;
		ratecanvas.SetActive(false);
		yield return new WaitForSeconds(2);
		cam2 [gameplay.count].SetActive (false);
		cam1 [gameplay.count].SetActive (true);
		
	}
	private IEnumerator ratwind()
	{
		
		// Shows the rating canvas after 7 s and stops time 2 s later.
		yield return new WaitForSeconds(7);
		
		
		ratecanvas.SetActive (true);
		
		
		
		
		
		yield return new WaitForSeconds(2);
		Time.timeScale= 0.0f;
		
		
	}
	/// <summary>
	/// Same timing as startwindow, without the Chartboost call.
	/// </summary>
	private IEnumerator pausewindow()
	{
		
		yield return new WaitForSeconds(2);
		StartCanvas.SetActive (true);
		yield return new WaitForSeconds(1);
		Time.timeScale= 0.0f;
		
	}
	
	private IEnumerator parkwindow()
	{
		// Freezes the car and switches to cam2, then shows the stage panel 2 s later. parkingok
		// releases the car.
		Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		cam2 [gameplay.count].SetActive (true);
		cam1 [gameplay.count].SetActive (false);	
		
		
		
		yield return new WaitForSeconds(2);
		parking_canvas.SetActive(true);
		
		
	}
	
	public void MainMenu() {
		
		
		fbads.ShowInterstitial();

		
		// Removes the banner by the same name it was shown under in Start.
		Admob.Instance ().removeBanner ("defaultBanner");
		
		Application.LoadLevel(0);
		
	}
	public void cargame()
	{
		
		
		Application.OpenURL ("market://details?id="+"com.example.coach.school.bus");
		
		
	}
	
	/// <summary>
	/// Undoes startwindow: it restores time, hides the start panel, shows the score canvas and
	/// frees the car under cam1.
	/// </summary>
	public void startok()
	{
		Time.timeScale= 1.0f;
		StartCanvas.SetActive (false);
		cam2 [gameplay.count].SetActive (false);
		score_canvas.SetActive (true);
		Playercar [gameplay.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		cam1 [gameplay.count].SetActive (true);
	}
	
	
	
	
	/// <summary>
	/// Closes the panel opened by parkwindow and tries Heyzap, then AdMob. It then frees the car
	/// and returns to cam1. It leaves timeScale as it is.
	/// </summary>
	public void parkingok()
	{
		
		parking_canvas.SetActive(false);
		
		
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
		{
			if (HZInterstitialAd.IsAvailable()) {
				HZInterstitialAd.Show ();
				
			}
			else if (Admob.Instance ().isInterstitialReady ()) {
				Admob.Instance ().showInterstitial ();
			} 
		}
		cam2 [gameplay.count].SetActive (false);
		Playercar [gameplay.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		cam1 [gameplay.count].SetActive (true);
	}
	private void MarkLevelCompleted()
	{
		// Records the current level as completed in the MadLevel profile.
		MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
	
		// Re-reads the value Updatescore has just saved, so totalScore does not change.
		totalScore = PlayerPrefs.GetInt ("TotalScore");
		completed = true;
		
	}
	
	
	
	
}
