/*
 * Spawns a copy of splashradial where this object leaves a floor-tagged collider, with able
 * serving as a cooldown lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class splradial : MonoBehaviour
{
	public GameObject splashradial;

	public bool able;

	public float i;

	public IEnumerator Start()
	{
		able = true;
		yield return new WaitForSeconds(1f);
		able = false;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "floor" && !able)
		{
			Instantiate(splashradial, transform.position, transform.rotation);
			// Locks further spawns until reset clears the lock two seconds later, just as Start
			// clears it after the first second.
			able = true;
			StartCoroutine(reset());
		}
	}

	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds(2f);
		able = false;
	}

    public virtual void Main()
    {
    }
}
