/*
 * Each physics step cancels the rigidbody's velocity along local axes whose flag is false and
 * keeps it along axes whose flag is true.
 */
using System;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Physics/Constrain Motion")]
    public class ConstrainMotion : MonoBehaviour {
    public bool xMotion = true;
    public bool yMotion = true;
    public bool zMotion = true;
    
    public void FixedUpdate() {
        // Local velocity (3, 4, 5) with only yMotion false becomes (0, 4, 0), so the velocity
        // change removes just local y.
        var relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
        if (xMotion) relativeVelocity.x = 0;
        if (yMotion) relativeVelocity.y = 0;
        if (zMotion) relativeVelocity.z = 0;
        rigidbody.AddRelativeForce(-relativeVelocity, ForceMode.VelocityChange);
    }
	
	void Main () {
	}
}
