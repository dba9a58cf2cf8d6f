/*
 * While a Player-tagged object stays inside, this writes ud into spmaster.zone on every physics
 * step.
 */
using System;
using UnityEngine;

[System.Serializable]
public class zone : MonoBehaviour
{
	public int ud;
	
	void OnTriggerStay (Collider other){
		if(other.gameObject.tag == "Player"){
		 spmaster.zone = ud;
		}
	}
	
	void Main () {}
}
