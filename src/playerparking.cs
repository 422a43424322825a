/*
 * Reacts to this object's collisions and triggers and reports results to the scene's parking and
 * playermove objects. Hitting an Enemy plays a sound and sets levelfail. A flag trigger is hidden
 * and sets levelup. A Parking trigger is hidden, starts playermove's walk, shows the first text
 * and calls Updatetarget. The coroutines freeze the game by setting timeScale to zero after a
 * delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playerparking : MonoBehaviour
{
    public parking park;
    public playermove plrmv;
    public GameObject[] rainsnow;
	// Use this for initialization
	void Start ()
    {
        park = FindObjectOfType(typeof(parking)) as parking;
        plrmv = FindObjectOfType(typeof(playermove)) as playermove;
        // Every rainsnow object starts hidden.
        for (int g = 0; g < rainsnow.Length; g++)
        {
            rainsnow[g].SetActive(false);        
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    System.Collections.IEnumerator buyproduct()
    {
        // Hides the cam1 entry indexed by gameplay.count, then freezes the game three seconds
        // later.
        park.cam1[gameplay.count].SetActive(false);
        yield return new WaitForSeconds(3);
        Time.timeScale = 0.0f;
    }
    System.Collections.IEnumerator failwindow()
    {
        yield return new WaitForSeconds(2);
        Time.timeScale = 0.0f;
    }
    private void OnCollisionEnter(Collision collision)
    {
        // Both references are looked up again on each contact, so they point to whatever the scene
        // holds at that moment.
        park = FindObjectOfType(typeof(parking)) as parking;
        plrmv = FindObjectOfType(typeof(playermove)) as playermove;
        if (collision.gameObject.tag=="Enemy")
        {
            GetComponent<AudioSource>().PlayOneShot(park.ohno, 0.7f);
            park.levelfail = true;
        }
    }
    void OnTriggerEnter(Collider other) //flag
    {
        park = FindObjectOfType(typeof(parking)) as parking;
        plrmv = FindObjectOfType(typeof(playermove)) as playermove;
        if (other.gameObject.tag == "flag")
        {
            other.gameObject.SetActive(false);
            park.levelup = true;
        }
        if (other.gameObject.tag == "Parking")
        {
            other.gameObject.SetActive(false);
            // From 0, this makes value exactly 1, which is what playermove's Update checks for
            // before starting the walk.
            plrmv.Updateanim(1); // value = 1
            park.ptexts[0].enabled = true;
            park.schools = false;
            park.Updatetarget(1); // forsum value
            GetComponent<AudioSource>().PlayOneShot(park.nice, 0.4f);
        }
    }
}
