/*
 * A two-button level picker. Awake picks a horizontal start fraction xx from the exact screen
 * width and then from mpmaster.camaspect, and OnGUI draws texture buttons os pixels apart from
 * that point. A press stores its scene name in level, swaps the other textures to their b versions
 * and starts loady, which plays the sound and loads level one second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class spmenudemo : MonoBehaviour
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

	public spmenudemo()
	{
		xx = 0.475f;
	}

	public virtual void Awake()
	{
		// 0.29 covers any width not matched below. Later checks override earlier ones, so a
		// 1024-wide screen whose camaspect is "1610" ends at 0.15 rather than 0.08.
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
		if (mpmaster.camaspect == "169")
		{
			xx = 0.19f;
			if (mpmaster.mobile)
			{
				xx = 0.175f;
			}
		}
		if (mpmaster.camaspect == "1610")
		{
			xx = 0.15f;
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
		if (GUI.Button(new Rect(Screen.width * xx + os, Screen.height * 0.7f, 200f, 100f), l2, customgui))
		{
			level = "skybattleslevel9";
			l1 = l1b;
			l4 = l4b;
			l3 = l3b;
			StartCoroutine(loady());
		}
		if (GUI.Button(new Rect(Screen.width * xx + os + os, Screen.height * 0.7f, 200f, 100f), l3, customgui))
		{
			level = "skybattleslevel10";
			l2 = l2b;
			l4 = l4b;
			l1 = l1b;
			StartCoroutine(loady());
		}
	}

	public virtual void Main()
	{
	}
}
