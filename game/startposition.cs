/*
 * Moves the object to pos in Awake, before any Start runs.
 */
using System;
using UnityEngine;

[Serializable()]
public class startposition : MonoBehaviour
{
	public Vector3 pos;

	public virtual void Awake()
	{
		transform.position = pos;
	}

    public virtual void Main()
    {
    }
}
