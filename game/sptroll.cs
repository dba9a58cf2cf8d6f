/*
 * Picks the troll's animation from its measured speed each frame. Below 4 units per second it
 * cross-fades to idle, otherwise to trollwalk. Once death sets kill, the choice stops updating.
 */
using System;
using UnityEngine;

[Serializable()]
public class sptroll : MonoBehaviour
{
	public Vector3 previousPosition;

	public float curSpeed;

	public bool kill;

	public virtual void Start()
	{
		animation["trollwalk"].speed = 0.45f;
		animation["idle"].speed = 0.1f;
	}

	public virtual void Update()
	{
		if (!kill)
		{
			Vector3 moved = transform.position - previousPosition;
			curSpeed = moved.magnitude / Time.deltaTime;
			previousPosition = transform.position;
			if (!(curSpeed >= 4f))
			{
				animation.CrossFade("idle");
			}
			else
			{
				animation.CrossFade("trollwalk");
			}
		}
	}

	public virtual void death()
	{
		kill = true;
	}

    public virtual void Main()
    {
    }
}
