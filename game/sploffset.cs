/*
 * Scrolls the renderer's texture downward by a further 0.15 every 0.05 seconds once Main schedules
 * tex.
 */
using System;
using UnityEngine;

[Serializable()]
public class sploffset : MonoBehaviour
{
	public float scrollSpeed = 0.5f;

	public float offset;

	public virtual void tex()
	{
		this.offset += 0.15f;
		this.renderer.material.mainTextureOffset = new Vector2(0f, -this.offset);
	}

	public virtual void Main()
	{
		this.InvokeRepeating("tex", 0.05f, 0.05f);
	}
}
