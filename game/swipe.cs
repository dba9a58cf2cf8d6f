/*
 * Each frame the first touch moves, translates the object along its local axes by that touch's
 * pixel delta times speed.
 */
using System;
using UnityEngine;

[Serializable()]
public class swipe : MonoBehaviour
{
	public float speed;

	public swipe()
	{
		speed = 0.1f;
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Vector2 delta;
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				delta = Input.GetTouch(0).deltaPosition;
				transform.Translate(delta.x * speed, delta.y * speed, 0f);
			}
		}
	}

    public virtual void Main()
    {
    }
}
