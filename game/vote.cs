/*
 * When a Player-tagged object enters the trigger, this plays the sound and opens a fixed community
 * page; loady is public, so other code can call it directly.
 */
using System;
using UnityEngine;

[System.Serializable]
public class vote : MonoBehaviour
{
	void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Player"){
			loady();}
	}
	
	public void loady () 
	{
		audio.Play();
		Application.OpenURL("http://steamcommunity.com/sharedfiles/filedetails/?id=244198767");
	}
	
	void Main () {}
}
