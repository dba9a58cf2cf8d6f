/*
 * Each late frame snaps this object to the target's position and eases its rotation toward the
 * target's. Once the target is null, it hides planerendy, untags itself and destroys both smoke
 * objects.
 */
using System;
using UnityEngine;

[System.Serializable]
public class follow : MonoBehaviour
{
	public float turnSpeed = 3.0f;
	public float maxTurnLean = 70.0f;
	public float maxTilt = 50.0f;
	public float sensitivity = 0.5f;
	public float mmx;
	public float mmy;
	public bool gyroBool;
	public bool accel;
	public bool web;

	public Transform target;
	
	public float forwardForce = 5.0f;
	
	public Transform guiSpeedElement;
	public GameObject craft;
	private float normalizedSpeed = 0.2f;
	private Vector3 euler = Vector3.zero;
	public bool horizontalOrientation = true;
	public int n;
	
	public GameObject planerendy;
	public bool once;
	
	public GameObject smoke1;
	public GameObject smoke2;
	/////////
    // Awake()
    /////////
    void Awake() {
		// Detaching means no parent moves this object, so its pose comes only from LateUpdate.
		transform.parent = null;

		if(Application.platform==RuntimePlatform.OSXEditor)
			 web = true;	
			 
		if(Application.isWebPlayer)
			 web = true;	
		if(horizontalOrientation){
		}
    }
    
    
    void LateUpdate () {
		// If the target isn't null, update the position for this
		if (target != null) {
			transform.position = target.position;
			// A factor of deltaTime*5, about 0.1 at 50 fps, closes a tenth of the remaining
			// rotation gap each frame.
			transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.deltaTime * 5);
		}

		else
		if(planerendy.renderer.enabled){
		once = true;
		planerendy.renderer.enabled = false;
		gameObject.tag = "Untagged";
		Destroy(smoke1);
		Destroy(smoke2);
		}
    }
	
	void Main () {
	}
}
