/*
 * Once a second, sets the animation speed to 2 minus a thousandth of the distance to other. At 500
 * units this gives 1.5; with no other it gives 2.
 */
using System;
using UnityEngine;

[Serializable()]
public class swingrate : MonoBehaviour
{
	public Transform other;

	public float distx;

	public virtual void check()
	{
		float a = 0;
		if (other)
		{
			a = Vector3.Distance(other.position, transform.position);
		}
		a = 2f - a * 0.001f;
		animation["C4D Animation Take"].speed = a;
	}

	public virtual void Main()
	{
		InvokeRepeating("check", 1, 1);
	}
}
