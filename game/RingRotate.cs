/*
 * Spins the object about its local z axis at rotateSpeed degrees per second.
 */
using System;
using UnityEngine;

[System.Serializable]
public class RingRotate : MonoBehaviour
{
	public float rotateSpeed = 5.0f;
	
	void Update ()
	{
	transform.Rotate (0,0,rotateSpeed*Time.deltaTime);
	}
	
	void Main () {}
}
