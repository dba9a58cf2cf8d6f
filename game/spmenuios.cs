/*
 * Draws four level buttons in a row, starting at xx of the screen width with each one os pixels to
 * the right of the last. Awake sets xx by exact screen width only. A press records the scene in
 * level, swaps the other three button textures to their b versions and starts loady, which plays
 * the sound and loads that scene after a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class spmenuios : MonoBehaviour
{
	public bool able;

	public bool once;

	public string level;

	public float xx;

	public float os;

	public Texture l1;

	public Texture l2;

	public Texture l3;

	public Texture l4;

	public Texture l1b;

	public Texture l2b;

	public Texture l3b;

	public Texture l4b;

	public GUIStyle customgui;

	public spmenuios()
	{
		xx = 0.475f;
	}

	public virtual void Awake()
	{
		// 0.29 covers any width not matched below, and the constructor's 0.475 is always
		// overwritten here.
		xx = 0.29f;
		if (Screen.width == 2048)
		{
			Screen.SetResolution(1024, 768, true);
			xx = 0.08f;
		}
		if (Screen.width == 1136)
		{
			xx = 0.29f;
		}
		if (Screen.width == 1024)
		{
			xx = 0.08f;
		}
		if (Screen.width == 960)
		{
			xx = 0.29f;
		}
		if (Screen.width == 800)
		{
			xx = -0.02f;
		}
	}

	public virtual void Start()
	{
		able = true;
	}

	public virtual IEnumerator loady()
	{
		audio.Play();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(level);
	}

	public virtual void OnGUI()
	{
		// There is no once guard, so a second press during the one-second wait starts another
		// loady. Each coroutine reads level only after its wait, so both load the last scene
		// assigned.
		if (GUI.Button(new Rect(Screen.width * xx, Screen.height * 0.7f, 200f, 100f), l1, customgui))
		{
			level = "skybattleslevel2";
			l2 = l2b;
			l3 = l3b;
			l4 = l4b;
			StartCoroutine(loady());
		}
		if (GUI.Button(new Rect(Screen.width * xx + os, Screen.height * 0.7f, 200f, 100f), l2, customgui))
		{
			level = "skybattleslevel5";
			l1 = l1b;
			l4 = l4b;
			l3 = l3b;
			StartCoroutine(loady());
		}
		if (GUI.Button(new Rect(Screen.width * xx + os + os, Screen.height * 0.7f, 200f, 100f), l3, customgui))
		{
			level = "skybattleslevel9";
			l2 = l2b;
			l4 = l4b;
			l1 = l1b;
			StartCoroutine(loady());
		}
		if (GUI.Button(new Rect(Screen.width * xx + os + os + os, Screen.height * 0.7f, 200f, 100f), l4, customgui))
		{
			level = "skybattleslevel7";
			l2 = l2b;
			l1 = l1b;
			l3 = l3b;
			StartCoroutine(loady());
		}
	}

	public virtual void Main()
	{
	}
}
