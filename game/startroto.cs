using System;
using UnityEngine;

[Serializable()]
public class startroto : MonoBehaviour
{
	public GameObject target;

	public virtual void Awake()
	{
		// Needs an object tagged b52, because the print below reads its transform.
		target = GameObject.FindWithTag("b52");
		// Adds half a turn about Y, then half a turn about Z, to the current local angles. For
		// example, y 30 becomes 210.
		float a = transform.localEulerAngles.y + 180f;
		Vector3 h = transform.localEulerAngles;
		float i;
		Vector3 n;
		float r;
		h.y = r = a;
		Vector3 t;
		transform.localEulerAngles = t = h;
		i = transform.localEulerAngles.z + 180f;
		n = transform.localEulerAngles;
		float x;
		n.z = x = i;
		Vector3 y;
		transform.localEulerAngles = y = n;
		print("plane " + target.transform.localEulerAngles + "  dieplane " + transform.localEulerAngles);
	}

    public virtual void Main()
    {
    }
}
