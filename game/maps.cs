/*
 * Draws two map buttons that store the chosen map name in mpmaster.map; a later click overwrites
 * the earlier one.
 */
using System;
using UnityEngine;

[System.Serializable]
public class maps : MonoBehaviour
{
	public GUIStyle customButton;
	
	void OnGUI () 
	{
	// Buttons sit at a quarter and three quarters of the screen width.
	if (GUI.Button(new Rect((Screen.width*0.25f), (Screen.height*0.1f)-100, 200, 50), "Map 1", customButton)){
		mpmaster.map = "map001";
	}
	if (GUI.Button(new Rect((Screen.width*0.75f), (Screen.height*0.1f)-100, 200, 50), "Map 2", customButton)){
		mpmaster.map = "map002";
	}
	}
	
	void Main () {
	}
}
