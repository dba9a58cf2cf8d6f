using System;
using UnityEngine;

/// <summary>
/// The fly-through online-play menu: the pads selkeybmp and selmousemp choose instead of
/// mpmenu's buttons, and the choice loads as mpmenu's does.
/// </summary>
[System.Serializable]
public class mpmenu2 : mpmenu
{
	void OnGUI ()
	{
	}
	
	public void keyboard ()
	{
		mpmaster.mouse = false;
		StartCoroutine(loady());
	}
	
	public void mouse ()
	{
		mpmaster.mouse = true;
		StartCoroutine(loady());
	}
}
