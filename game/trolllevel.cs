/*
 * When a Player-tagged object enters, this destroys it, swaps this renderer's material, plays a
 * sound and loads the level a second later.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trolllevel : MonoBehaviour
{
	public bool able;
	public bool once;
	public string level;
	public float xx = 0.475f;
	public float os;
	public Material mat;
	
	void Awake () 
	{	
	}
	
	void Start () 
	{	
	able=true;
	}
	
	IEnumerator loady () 
	{
		renderer.material = mat;
		audio.Play();
		yield return new WaitForSeconds(1);
		Application.LoadLevel(level);
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Player"){
			// Setting level here overrides any inspector value before loady reads it.
			level = "skybattleslevel6";
			Destroy(other.gameObject);
		StartCoroutine(loady());
		}
	}
	
	void Main () {}
}
