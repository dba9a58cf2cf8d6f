/*
 * A missile that explodes on hitting an untagged or SpaceCraft-tagged object, but only while some
 * SpaceCraft-tagged object exists, then destroys itself; each physics step pushes it forward and
 * slightly up.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MissileTrajectory : MonoBehaviour
{
	public GameObject explosion;
	
	void OnCollisionEnter (Collision collision)
	{
		if(GameObject.FindWithTag("SpaceCraft")){
	        if(collision.gameObject.tag=="Untagged" || collision.gameObject.tag=="SpaceCraft"){
				if(collision.gameObject.tag!="Missile"){
				
		ContactPoint contact = collision.contacts[0];
		// The explosion is offset 5 units out along the contact normal from the first contact
		// point.
		Instantiate(explosion, contact.point + contact.normal*5, Quaternion.identity);
	
		if(collision.gameObject.tag=="SpaceCraft"){
			Instantiate(explosion, contact.point + contact.normal*5, Camera.main.transform.rotation);
			
			// A hit craft is sent back to the position of the object named Spawn.
			collision.gameObject.transform.position = GameObject.Find("Spawn").transform.position;
		}	
		
		Destroy(gameObject);
		}
	        }
       	}
    }
	
	void FixedUpdate () {
		if(GameObject.FindWithTag("Missile")){
		// Local direction (0, 0.1, 1) times 720 is applied only while some Missile-tagged object
		// exists.
		rigidbody.AddForce(transform.TransformDirection(Vector3.forward+new Vector3(0,0.1f,0)) * 720);
		}
	}
	
	void Main () {
	}
}
