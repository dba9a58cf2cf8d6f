/*
 * Every inter seconds, adds a tick to spmaster.timer and shifts the texture offset left by 0.1,
 * wrapping from below zero back to 0.9.
 */
using System;
using UnityEngine;

[Serializable()]
public class hp : MonoBehaviour
{
	public float inter;

	public float t;

	public virtual void timer()
	{
		spmaster.timer++;
		t -= 0.1f;
		if (!(t > -0.1f))
		{
			t = 0.9f;
		}
		renderer.material.mainTextureOffset = new Vector2(t, 0f);
	}

	public virtual void Main()
	{
		InvokeRepeating("timer", inter, inter);
	}
}
