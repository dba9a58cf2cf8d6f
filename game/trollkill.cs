/*
 * Each missile entering flashes lt for two frames and counts a hit. The first time the hits pass
 * robohitlimit the boss dies: it goes idle, waits half a second, sets shared state, is replaced by
 * a death effect, and plays the message once two bosses are down.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trollkill : MonoBehaviour {

	public GameObject death;
	
	public GameObject troll;
	
	public int robohit;
	public float robohitlimit;
	public bool once;
	
	public GameObject lt;
	
	public sptroll otherscript;
	
	public GameObject message;
	
	// Use this for initialization
	void Start () {
		spmaster.bosskills = 0;
	}
	
	IEnumerator OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "missile"){
			lt.light.enabled = true;
			robohit++;
		// The comparison is strict, so with a limit of 10 the 11th hit kills.
		if(robohit>robohitlimit && !once){
			once = true;
			StartCoroutine(die());
		}

			// Two frame yields keep the light on for two frames.
			yield return 0;
			yield return 0;
			lt.light.enabled = false;
		}
	}
	
	IEnumerator die () {
		spmaster.bosskills++;
		troll.animation.CrossFade("roboidle");
		yield return new WaitForSeconds(0.5f);
		spmaster.robotdie = true;
		otherscript.death();
		Instantiate(death, troll.transform.position, troll.transform.rotation);
		Destroy(troll);
		if(spmaster.bosskills>=2)
			message.animation.Play();
	}
	
	void Main () {
	}
}
