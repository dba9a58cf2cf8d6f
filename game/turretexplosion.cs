/*
 * Removes its object ten seconds after Start runs.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class turretexplosion : MonoBehaviour
{
	public IEnumerator Start () 
	{	
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
	
	void Main () {}
}
