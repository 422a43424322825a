/*
 * Once an outside caller brings value to exactly 1, Update starts plarmov, which sets the Walk
 * animator flag, nudges the object forward, and after two seconds hides it and resets value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playermove : MonoBehaviour
{
    public Animator anim;
    public int value;
	// Use this for initialization
	void Start ()
    {
        anim = this.gameObject.GetComponent<Animator>();
        value = 0;
	}

    public void Updateanim(int sr)
    {
        // Calls add up, so a second call with 1 gives 2, and Update no longer starts the walk.
        value = value + sr;
    }

    System.Collections.IEnumerator plarmov()
    {
        anim.SetBool("Walk",true);
        transform.Translate(Vector3.forward * Time.deltaTime * 2f);
        yield return new WaitForSeconds(2);
        transform.gameObject.SetActive(false);
        value = 0;
    }
	// Update is called once per frame
	void Update ()
    {
        if (value == 1) // value == 1 going with speed
        {
            StartCoroutine(plarmov());
        }
	}
}
