/*
 * Spins the object about the world y axis at 200 degrees per second, after the other updates each
 * frame.
 */
using System;
using UnityEngine;

[Serializable()]
public class tornadoroto : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		Vector3 angles = transform.eulerAngles;
		angles.y -= 200f * Time.deltaTime;
		transform.eulerAngles = angles;
	}

    public virtual void Main()
    {
    }
}
