/*
 * Emits smoke for 15 seconds, then stops emission and destroys the object 10 seconds later.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class deadsmoketrail : MonoBehaviour
{
	public IEnumerator Start () 
	{	
		yield return new WaitForSeconds(15);
		particleEmitter.emit = false;
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
	
	void Main () {}
}
