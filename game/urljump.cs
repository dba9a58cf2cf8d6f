/*
 * One second after starting, opens a fixed community web page through Application.OpenURL.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class urljump : MonoBehaviour
{
	public IEnumerator Start () 
	{	
		yield return new WaitForSeconds(1);
		Application.OpenURL("http://steamcommunity.com/sharedfiles/filedetails/?id=244198767");
	}
	
	void Main () {}
}
