/*
 * While able, a missile entering this trigger slows troll's leftright animation to speed 0.02 for
 * 0.2 seconds, then sets it to 1.5.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trollhit : MonoBehaviour {

	public int hits = 0;
	
	public GameObject troll;
	
	public bool able;
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter (Collider other){
			if(other.gameObject.tag == "missile"){
			StartCoroutine(hit());
			}
	}
	
	IEnumerator hit () {
		if(able){
		troll.animation["leftright"].speed = 0.02f;
		yield return new WaitForSeconds(0.2f);
		troll.animation["leftright"].speed = 1.5f;
		}
	}
	
	void OnBecameVisible () {
 		// Nothing here clears able, so hits take effect from the first time the renderer is seen.
 		able = true;
	}
	
	void Main () {
	}
}
