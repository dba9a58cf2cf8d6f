/*
 * Counts down a mission. The repeating timer shifts the texture offset by 0.1 and hides the
 * renderer once it reaches zero. endmission, scheduled end seconds after Main, sets endy to stop
 * further steps, destroys time1 and time2 and loads the score scene.
 */
using System;
using UnityEngine;

[Serializable()]
public class timerm : MonoBehaviour
{
	public int inter;

	public int inter2;

	public float end;

	public bool endy;

	public float t;

	public GameObject time1;

	public GameObject time2;

	public float gemcount;

	public timerm()
	{
		inter = 61;
		inter2 = 60;
	}

	public virtual void timer()
	{
		if (!endy)
		{
			inter -= 3;
			print("inter" + inter);
			t -= 0.1f;
			if (!(t > 0f))
			{
				renderer.enabled = false;
			}
			renderer.material.mainTextureOffset = new Vector2(t, 0f);
		}
	}

	public virtual void endmission()
	{
		endy = true;
		Destroy(time1);
		Destroy(time2);
		Application.LoadLevel("scoreend");
	}

	public virtual void Main()
	{
		InvokeRepeating("timer", inter, inter2);
		Invoke("endmission", end);
	}
}
