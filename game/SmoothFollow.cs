using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
    public class SmoothFollow : MonoBehaviour {

    // The target we are following
    public Transform target;
    // The distance in the x-z plane to the target
    public float distance = 10.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    // How far a hit jolts the camera back and forth off its follow position.
    public float shakeamount = 0.5f;
    private float jolt;

	void Awake () 
	{	
	// Needs an object tagged SpaceCraft when this wakes up; the target is fixed from then on.
	target = GameObject.FindWithTag("SpaceCraft").transform;
	}
		
		
    /// <summary>
    /// Runs after the target moves this frame, so the camera does not lag one frame behind.
    /// </summary>
    void LateUpdate () {
        // Calculate the current rotation angles
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;

        // Starts from the camera's own yaw and height so each frame moves only part way toward the
        // target's.
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
		
        var delta = Time.deltaTime;
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * delta);

        // Damp the height
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * delta);

        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        var wantedPosition = target.position;
        // Places the camera distance units behind the damped heading, not behind the target's
        // exact heading.
        wantedPosition -= currentRotation * Vector3.forward * (distance + jolt);

        // Set the height of the camera
        wantedPosition.y = currentHeight;
        
        // Set the position and the rotation of the camera
        transform.position = wantedPosition;
        // Aims directly at the target after moving, so the pitch comes from the height offset.
        transform.LookAt (target);
    }
	
    /// <summary>
    /// Started by spdamage on each hit: four frames of jolts, then the camera follows again.
    /// </summary>
    public IEnumerator shake () {
        for (int i = 0; i < 4; i++) {
            jolt = i % 2 == 0 ? shakeamount : -shakeamount;
            yield return null;
        }
        jolt = 0;
    }
	
	void Main () {
	}
}
