/*
 * Plays the sound on entering a floor-tagged trigger and rearms only after leaving one. able
 * starts false, so a first contact before any exit is silent.
 */
using System;
using UnityEngine;

[Serializable()]
public class stomp : MonoBehaviour
{
	public bool able;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "floor" && able)
		{
			audio.Play();
			able = false;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "floor")
		{
			able = true;
		}
	}

    public virtual void Main()
    {
    }
}
