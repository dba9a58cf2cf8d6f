/*
 * Stores the internet reachability state, as its enum name, in the web string.
 */
using System;
using UnityEngine;

[System.Serializable]
public class version : MonoBehaviour
{
	public string web;
	public string message;
	
	void Start ()
	{
	web = "" + Application.internetReachability;
	if(web.Contains("Via")){
	}
	
	}
	
	void Main () {
	}
}
