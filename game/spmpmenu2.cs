/*
 * Starts single-player or multi-player play from splay or mplay, which set mp and start loady;
 * nothing is drawn here. loady hides the cursor, plays the sound and downloads a version text.
 * When the text equals mpmaster.version, it waits one second and loads a scene chosen by mp and
 * mpmaster.mobile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class spmpmenu2 : MonoBehaviour
{
	public bool once;

	public bool toggleTxt;

	public bool togglescreen;

	public bool mp;

	public string myText;

	public float x1;

	public float x2;

	public float x3;

	public float y1;

	public float y2;

	public float y3;

	public int sizex;

	public int sizey;

	public GUIStyle customgui;

	public Texture spl;

	public Texture mpl;

	public spmpmenu2()
	{
		sizex = 200;
		sizey = 50;
	}

	public virtual void splay()
	{
		Debug.Log("single player");
		mp = false;
		StartCoroutine(loady());
	}

	public virtual void mplay()
	{
		Debug.Log("multi player");
		mp = true;
		StartCoroutine(loady());
	}

	public virtual void Awake()
	{
		// Shows the cursor on entry, and loady hides it again once a mode is chosen.
		Screen.showCursor = true;
	}

	public virtual IEnumerator loady()
	{
		Screen.showCursor = false;
		audio.Play();
		string url = "http://www.games.example/skybattlesversion.txt";
		WWW guiwww = new WWW(url);
		yield return guiwww;
		myText = guiwww.text;
		if (myText == mpmaster.version)
		{
			yield return new WaitForSeconds(1f);
			if (!mp)
			{
				if (!mpmaster.mobile)
				{
					once = true;
					Application.LoadLevel("menukbmousedemo");
				}
				if (mpmaster.mobile)
				{
					once = true;
					Application.LoadLevel("menudemo");
				}
			}
			if (mp)
			{
				if (!mpmaster.mobile)
				{
					once = true;
					Application.LoadLevel("menu");
				}
				if (mpmaster.mobile)
				{
					print(mp + " " + "gomp");
					once = true;
					Application.LoadLevel("skybattles-mp1");
				}
			}
		}
		// On a mismatch, the version scene loads only while mpmaster.report is true. Otherwise
		// loady ends and the current scene stays.
		if (myText != mpmaster.version && mpmaster.report)
		{
			Application.LoadLevel("version");
		}
	}

	public virtual void Main()
	{
	}
}
