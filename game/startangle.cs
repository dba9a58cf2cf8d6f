/*
 * Offsets the object's starting rotation once, on Awake, by adding theangle to its Euler angles.
 */
using System;
using UnityEngine;

[Serializable()]
public class startangle : MonoBehaviour
{
	public Vector3 theangle;

	public virtual void Awake()
	{
		// Adds rather than replaces, so y 30 plus theangle y 90 gives 120.
		transform.eulerAngles = transform.eulerAngles + theangle;
	}

    public virtual void Main()
    {
    }
}
