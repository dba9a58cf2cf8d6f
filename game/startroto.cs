/*
 * In Awake, turns the object 180 degrees about its local y axis and then its local z axis, then
 * logs its angles beside those of the object tagged b52.
 */
using System;
using UnityEngine;

[Serializable()]
public class startroto : MonoBehaviour
{
	public GameObject target;

	public virtual void Awake()
	{
		target = GameObject.FindWithTag("b52");
		Vector3 angles = transform.localEulerAngles;
		angles.y += 180f;
		transform.localEulerAngles = angles;
		angles = transform.localEulerAngles;
		angles.z += 180f;
		transform.localEulerAngles = angles;
		print("plane " + target.transform.localEulerAngles + "  dieplane " + transform.localEulerAngles);
	}

    public virtual void Main()
    {
    }
}
