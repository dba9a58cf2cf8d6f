/*
 * Front menu with single-player and multi-player buttons, placed in Awake according to
 * mpmaster.camaspect and mpmaster.mobile. A press sets mp and starts loady, which hides the
 * cursor, downloads a version text and compares it with mpmaster.version. On a match it waits a
 * second and loads one of four scenes chosen by mp and mobile. On a mismatch it loads the version
 * scene at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class spmpmenu : MonoBehaviour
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

	public spmpmenu()
	{
		sizex = 200;
		sizey = 50;
	}

	public virtual void Awake()
	{
		print("camaspect " + mpmaster.camaspect);
		x1 = 0.115f;
		y1 = 0.78f;
		y2 = 0.78f;
		x2 = 0.76f;
		x3 = 0.76f;
		// Aspect "43" re-applies the defaults. On mobile, the "169" and "1610" branches below
		// override the desktop "169" values, so x1 goes from 0.23 to 0.19.
		if (mpmaster.camaspect == "43")
		{
			print("43");
			x1 = 0.115f;
			y1 = 0.78f;
			y2 = 0.78f;
			x2 = 0.76f;
			x3 = 0.76f;
		}
		if (mpmaster.camaspect == "169")
		{
			print("169 ");
			x1 = 0.23f;
			y1 = 0.78f;
			y2 = 0.78f;
			x2 = 0.71f;
			x3 = 0.705f;
		}
		if (mpmaster.mobile)
		{
			sizex = 200;
			sizey = 50;
			if (mpmaster.camaspect == "169")
			{
				print("169 mobile");
				x1 = 0.19f;
				y1 = 0.78f;
				y2 = 0.78f;
				x2 = 0.67f;
				x3 = 0.705f;
			}
			if (mpmaster.camaspect == "1610")
			{
				print("169 mobile");
				x1 = 0.165f;
				y1 = 0.78f;
				y2 = 0.78f;
				x2 = 0.685f;
				x3 = 0.705f;
			}
		}
		Screen.showCursor = true;
	}

	public virtual void OnGUI()
	{
		// The position scales with the screen but the button stays sizex by sizey pixels. At 1920
		// wide with camaspect "169", x1 of 0.23 places it at 441.6.
		if (GUI.Button(new Rect(Screen.width * x1, Screen.height * y1, sizex, sizey), spl, customgui))
		{
			Debug.Log("single player");
			mp = false;
			StartCoroutine(loady());
		}
		if (GUI.Button(new Rect(Screen.width * x2, Screen.height * y1, sizex, sizey), mpl, customgui))
		{
			Debug.Log("multi player");
			mp = true;
			StartCoroutine(loady());
		}
	}

	public virtual IEnumerator loady()
	{
		Screen.showCursor = false;
		audio.Play();
		string url = "http://www.games.example/skybattlesversion.txt";
		WWW guiwww = new WWW(url);
		// Yielding the WWW resumes only after the download finishes, so guiwww.text then holds the
		// whole response.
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
		if (myText != mpmaster.version)
		{
			Application.LoadLevel("version");
		}
	}

	public virtual void Main()
	{
	}
}
