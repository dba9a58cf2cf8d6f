/*
 * Counts missile-tagged colliders entering and leaving this trigger. When the count reaches
 * hitlimit, the part raises the shared airship hit count once, plays particles and spawns xplo. At
 * nine shared hits it plays a message animation and replaces parenty with explo.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class hitairship : MonoBehaviour
{
	public float a;
	public float hitlimit;
	public bool once;
	
	public ParticleSystem part;
	
	public string taggy;
	
	public GameObject message;
	public GameObject parenty;
	public GameObject explo;
	public GameObject xplo;
	
	void Awake ()
	{
		// Reset on Awake so the shared count starts from zero for this scene.
		spmaster.airshiphits = 0;
	}
	
	void Start ()
	{
	}

	void OnTriggerEnter (Collider other){
		taggy = other.gameObject.tag;
		if(taggy == "missile"){
			a = a + 1;
			StartCoroutine(check());
		}
	}	
	
	void OnTriggerExit (Collider other){
		taggy = other.gameObject.tag;
		if(taggy == "missile"){
			// Exit counts too, so one missile passing through adds 2; with hitlimit 4, two
			// pass-throughs reach it.
			a = a + 1;
			StartCoroutine(check());
		}
	}
	
	IEnumerator check () {
		// once keeps repeated checks from counting the same part twice.
		if(a>=hitlimit && !once){
			spmaster.airshiphits++;
			gameObject.renderer.enabled = true;
		once = true;
		part.Play();		
		Instantiate(xplo, transform.position,transform.rotation);
		yield return 0;	
		yield return 0; 
		yield return 0;
		gameObject.renderer.enabled = true;
			if(spmaster.airshiphits>=9){
		
		message.animation.Play("message2");
		print("airship destroyed");
		Instantiate(explo, parenty.transform.position,parenty.transform.rotation);
		Destroy(parenty);
			}
		}
	}
	
	void Main () {
	}
}
