/*
 * Sets the playback speed of the named animation clip to speedy in Awake.
 */
using System;
using UnityEngine;

[Serializable()]
public class timeanim : MonoBehaviour
{
	public float speedy;

	public string anim;

	public virtual void Awake()
	{
		animation[anim].speed = speedy;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

    public virtual void Main()
    {
    }
}
