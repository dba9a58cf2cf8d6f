/*
 * Places its controls with screen-fraction factors picked by mpmaster.camaspect and copies the
 * invert-Y and fullscreen toggles into mpmaster on each GUI pass. A Mouse or Keyboard click
 * records the input mode, plays a sound and loads the multiplayer scene a second later.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mpmenu : MonoBehaviour
{
	public bool once;
	public bool toggleTxt;
	public bool togglescreen;
	
	public Texture click;
	
	public float x1;
	public float x2;
	public float x3;
	public float y1;
	public float y2;
	public float y3;
	
	void Awake () 
	{		
		print("camaspect "+mpmaster.camaspect);
		
		// The defaults equal the 43 layout, so any unmatched aspect value uses it; 169 only moves
		// the side buttons inward.
		x1 = 0.5f;
		y1 = 0.17f;
		y2 = 0.78f;
		x2 = 0.13f;
		x3 = 0.77f;
		
		if(mpmaster.camaspect == "43"){
		x1 = 0.5f;
		y1 = 0.17f;
		y2 = 0.78f;
		x2 = 0.13f;
		x3 = 0.77f;
		}
		
		if(mpmaster.camaspect == "169"){
		x1 = 0.5f;
		y1 = 0.17f;
		y2 = 0.78f;
		x2 = 0.22f;
		x3 = 0.705f;
		}
		
		// The score and mouse mode are reset and the cursor is shown on each menu entry.
		spmaster.score = 0;
		
		mpmaster.mouse = false;
		Screen.showCursor = true;
	}
	
	void OnGUI () 
	{
	if (GUI.Button(new Rect((Screen.width*x1)-75, (Screen.height*y1), 150, 50), click)){
	Application.OpenURL("http://steamcommunity.com/sharedfiles/filedetails/stats/244198767");
	}
	
	toggleTxt = GUI.Toggle(new Rect(Screen.width*x1, Screen.height*y2, 100, 33), toggleTxt, " Invert Y Axis"); 
	// Written on every GUI pass, so mpmaster follows the toggle even before a mode is chosen.
	mpmaster.inverty = toggleTxt;
	
if(!mpmaster.demo){		
	togglescreen = GUI.Toggle(new Rect(Screen.width*x1, Screen.height*y3, 100, 66), togglescreen, " Full Screen"); 
	mpmaster.fullscreen = togglescreen;
}
	
	if (GUI.Button(new Rect((Screen.width*x2), (Screen.height*y2), 100, 33), "Mouse")) {
		Debug.Log ("Clicked the button with text");
		mpmaster.mouse = true;
	StartCoroutine(loady());
	}
	
	if (GUI.Button(new Rect((Screen.width*x3), (Screen.height*y2), 100, 33), "Keyboard")) {
	mpmaster.mouse = false;
	StartCoroutine(loady());
	}
	}
	
	protected IEnumerator loady () 
	{
		// Applied before loading; demo builds leave the screen mode unchanged.
		if(!mpmaster.demo)
			Screen.fullScreen = mpmaster.fullscreen;
		
		audio.Play();
		yield return new WaitForSeconds(1);
		// Each click starts a new coroutine, so once stops a second click during the wait from
		// loading again.
		if(!once){
		once = true;
		Application.LoadLevel("skybattles-mp1");
		}
	}
	
	void Main () {}
}
