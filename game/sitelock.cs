/*
 * Loads the hacked scene unless the page address the game runs from contains one fixed host
 * string.
 */
using System;
using UnityEngine;

[System.Serializable]
public class sitelock : MonoBehaviour
{
	public bool isPirated;
	public string urladdress;
	
	void Start ()
	{
	isPirated = true;
	// absoluteURL is the address of the page hosting the player.
	urladdress = Application.absoluteURL;
	if(urladdress.Contains("chat.kongregate.com")){
		isPirated = false;
	}
	if(isPirated){
	Application.LoadLevel("hacked");
	}
	}
	
	void Main () {}
}
