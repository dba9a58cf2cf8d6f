/*
 * Shifts the texture offset left by 0.1 on each repeat, wrapping to 0.5 once it reaches zero or
 * below. By default the first repeat comes at 11 seconds, then one follows every 10.
 */
using System;
using UnityEngine;

[Serializable()]
public class timer2 : MonoBehaviour
{
	public int inter;

	public int inter2;

	public float t;

	public timer2()
	{
		inter = 11;
		inter2 = 10;
	}

	public virtual void timer()
	{
		inter -= 3;
		t -= 0.1f;
		if (!(t > 0f))
		{
			t = 0.5f;
		}
		renderer.material.mainTextureOffset = new Vector2(t, 0f);
	}

	public virtual void Main()
	{
		InvokeRepeating("timer", inter, inter2);
	}
}
