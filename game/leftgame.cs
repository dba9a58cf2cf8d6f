/*
 * On each run of check, destroys an enemyplane-tagged object while mpmaster.gamestart is false;
 * Start cancels the repeat for Player-tagged objects.
 */
using System;
using UnityEngine;

[System.Serializable]
public class leftgame : MonoBehaviour
{
	public leftgame () 
	{}
	
	void Start (){
		if(gameObject.tag == "Player")
		CancelInvoke();
	}
	
	public void check (){
		print("check");
		if(!mpmaster.gamestart && gameObject.tag == "enemyplane")
			Destroy(gameObject);
	}
	
	void Main (){
		InvokeRepeating("check", 1, 1);
	}
}
