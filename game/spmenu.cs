/*
 * Draws an options menu with two toggles and two input-mode buttons, and copies the toggle states
 * into mpmaster every frame. Either button sets mpmaster.mouse and starts loady, which applies the
 * full-screen choice, plays the sound and loads the level after one second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class spmenu : MonoBehaviour
{
	public bool once;

	public bool toggleTxt;

	public bool togglescreen;

	public virtual void OnGUI()
	{
		toggleTxt = GUI.Toggle(new Rect(Screen.width * 0.5f, Screen.height * 0.78f, 100f, 33f), toggleTxt, " Invert Y Axis");
		mpmaster.inverty = toggleTxt;
		togglescreen = GUI.Toggle(new Rect(Screen.width * 0.5f, Screen.height * 0.68f, 100f, 66f), togglescreen, " Full Screen");
		mpmaster.fullscreen = togglescreen;
		if (GUI.Button(new Rect(Screen.width * 0.115f, Screen.height * 0.78f, 100f, 33f), "Mouse"))
		{
			mpmaster.mouse = true;
			StartCoroutine(loady());
		}
		if (GUI.Button(new Rect(Screen.width * 0.76f, Screen.height * 0.78f, 100f, 33f), "Keyboard"))
		{
			mpmaster.mouse = false;
			StartCoroutine(loady());
		}
	}

	public virtual IEnumerator loady()
	{
		Screen.fullScreen = mpmaster.fullscreen;
		audio.Play();
		yield return new WaitForSeconds(1f);
		// Each press starts its own coroutine, so once stops a second press from loading the level
		// twice.
		if (!once)
		{
			once = true;
			Application.LoadLevel("skybattleslevel2");
		}
	}

	public virtual void Main()
	{
	}
}
