using System;
using UnityEngine;

/// <summary>
/// The fly-through single-player menu: the pads selkeyb and selmouse choose instead of spmenu's
/// buttons, and the choice loads as spmenu's does.
/// </summary>
[Serializable]
public class kbmousesingleplayer2 : spmenu
{
	public override void OnGUI()
	{
	}

	public virtual void keyboard()
	{
		mpmaster.mouse = false;
		StartCoroutine(loady());
	}

	public virtual void mouse()
	{
		mpmaster.mouse = true;
		StartCoroutine(loady());
	}
}
