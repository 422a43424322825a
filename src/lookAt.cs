/*
 * Turns this object each frame toward one entry of enemy, chosen from the MadLevel arguments
 * string (L1 to L6) and the stage counter sr. The parking script calls Updatetarget(1) each time a
 * stage advances, so sr always equals that script's s.
 */
using UnityEngine;

public class lookAt : MonoBehaviour {

	/// <summary>
	/// The indices line up with parking's parking_objects. L1 starts on 0 and its next stage uses
	/// 12, L2 uses 1 then 13, and so on.
	/// </summary>
	public Transform[] enemy;
	public int sr;
	// Use this for initialization
	void Start () {
	
	}

	public void Updatetarget (int val) {

		// Adds val to the stage count. Parking only ever passes 1.
		sr = sr + val;

	}
	// Update is called once per frame
	void Update () {

		if (MadLevelManager.MadLevel.arguments == "L1") {
			
			// Each frame aims at the level's first target. A matching sr check below then runs a
			// second LookAt, which replaces that aim.
			transform.LookAt (enemy [0]);
			if (sr == 1) {
				transform.LookAt (enemy [12]);
			}
			
		}
		
		if (MadLevelManager.MadLevel.arguments == "L2") {
			
			transform.LookAt (enemy [1]);
			if (sr == 1) {
				transform.LookAt (enemy [13]);
			}
			
		}
		if (MadLevelManager.MadLevel.arguments == "L3") {
			
			transform.LookAt (enemy [2]);
			if (sr == 1) {
				transform.LookAt (enemy [3]);
			}
			// Example: in L3 with sr at 2, the arrow first aims at enemy[2], then turns to
			// enemy[14].
			if (sr == 2) {
				transform.LookAt (enemy [14]);
			}
			
		}
		if (MadLevelManager.MadLevel.arguments == "L4") {
			
			transform.LookAt (enemy [4]);
			if (sr == 1) {
				transform.LookAt (enemy [5]);
			}
			if (sr == 2) {
				transform.LookAt (enemy [12]);
			}
			
		}
		if (MadLevelManager.MadLevel.arguments == "L5") {
			
			transform.LookAt (enemy [6]);
			if (sr == 1) {
				transform.LookAt (enemy [7]);
			}
			if (sr == 2) {
				transform.LookAt (enemy [8]);
			}
			if (sr == 3) {
				transform.LookAt (enemy [13]);
			}
			
		}
		if (MadLevelManager.MadLevel.arguments == "L6") {
			
			transform.LookAt (enemy [9]);
			if (sr == 1) {
				transform.LookAt (enemy [10]);
			}
			if (sr == 2) {
				transform.LookAt (enemy [11]);
			}
			if (sr == 3) {
				transform.LookAt (enemy [14]);
			}
			
		}
	}
}
