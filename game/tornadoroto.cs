using System;
using UnityEngine;

[Serializable()]
public class tornadoroto : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		// Spins about world Y at 200 degrees per second, independent of frame rate.
		float a = transform.eulerAngles.y - 200f * Time.deltaTime;
		Vector3 h = transform.eulerAngles;
		float n;
		h.y = n = a;
		Vector3 p;
		transform.eulerAngles = p = h;
	}

    public virtual void Main()
    {
    }
}
