/*
 * Tracks damage on the player's plane as the x scale of dam, which laser and enemy missile hits
 * increase, each hit also playing a sound and shaking the camera. Touching an enemy bot, a mine or
 * the floor sets the scale to 0 and destroys the plane at once. destro marks the plane destroyed
 * in spmaster and hides the player's collider and model. It spawns an explosion, fades out after
 * four seconds and loads scoreend two seconds after that.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class spdamage : MonoBehaviour
{
	public Transform dam;
	public Transform xplo;
	public bool once;
	public bool once2;
	public GameObject plane;
	public GameObject planeviz;
	public GameObject cam;
	public GameObject fade;
	public string taggy;
	public SmoothFollow shakecam;
	public bool end;
	
		/// <summary>
		/// Finds the player and visible plane objects by tag, and destro uses both, so each tag
		/// must be present in the scene.
		/// </summary>
		public virtual void  Awake (){
		plane = GameObject.FindWithTag ("Player");
		planeviz = GameObject.FindWithTag ("vizplane");
	}
	
	public virtual void  OnTriggerStay ( Collider other  ) 
	{
		taggy = other.gameObject.tag;
		
		// After destruction, a laser no longer adds damage.
		if(taggy == "laser" && !end)
		{
			print (" laser  hit");
			Vector3 scale = dam.localScale;
			scale.x+=.02f;
			dam.localScale = scale;
			
			shake ();
			if(dam.localScale.x >= 0)
				StartCoroutine(destro());
		}
		
		
		
	}
	
	
	

	
	public virtual void  OnTriggerEnter ( Collider other  ) 
{
if(!end)
{
	taggy = other.gameObject.tag;
	Vector3 scale;
	
	if(taggy == "laser")
	{
		print (" laser  hit");
		scale = dam.localScale;
		scale.x+=.05f;
		dam.localScale = scale;
		shake ();
	}
	
	if(taggy == "enemymissile")
	{
		scale = dam.localScale;
		scale.x+=.04f;
		dam.localScale = scale;
		shake ();
	}
	
	
	if(dam.localScale.x >= 0)
	{
	
		 scale = dam.localScale;
		 scale.x = 0;
		 dam.localScale = scale;
		StartCoroutine(destro());
	}
	
	
	
	
	if(taggy == "enemybot" || taggy == "mine" ||  taggy == "floor")
	{
	
		 scale = dam.localScale;
		 scale.x = 0;
		 dam.localScale = scale;
		 
		StartCoroutine(destro());
	}
}
}

public virtual void shake (){

audio.Play();
StartCoroutine(shakecam.shake());
}
	
	
	public virtual IEnumerator destro (){
		Vector3 scale = dam.localScale;
		scale.x = 0;
		dam.localScale = scale;
		spmaster.planeisdestroyed = true;
		end = true;
		rigidbody.drag = 22;
		gameObject.collider.isTrigger = true;
		
		// once and once2 hold the explosion and the fade to one each when destro runs more than
		// once.
		if(!once)
		{
		
		
		once = true;
		
		plane.collider.enabled = false;
		planeviz.renderer.enabled = false;
		Instantiate(xplo, this.gameObject.transform.position, this.gameObject.transform.rotation);
		}
			yield return new WaitForSeconds (4);
			
			if(!once2)
		{
	
		fade.renderer.enabled = true;
		fade.animation.Play();
		once2 = true;
		}
		yield return new WaitForSeconds (2);
		Application.LoadLevel("scoreend");
		
}
		
		public virtual void  Main (){
}
}
