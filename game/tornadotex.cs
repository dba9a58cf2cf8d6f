using System;
using UnityEngine;

[System.Serializable]
public class tornadotex : MonoBehaviour
{
	public float scrollSpeed = 0.5f;
	public float offset;
	
	// Use this for initialization
	void Start ()
	{
		animation["tornado"].speed = 0.4f;
	}
		
	/// <summary>
	/// Runs after animation has posed the object for the frame, so the yaw reset overrides any y
	/// rotation the "tornado" clip applies.
	/// </summary>
	void LateUpdate()
	{
		Vector3 angles = transform.eulerAngles;
		// Zeroes only the yaw; pitch and roll from the clip are kept.
		angles.y = 0;
		transform.eulerAngles = angles;
	}
	
	void tex() {
        // Offset grows without bound, 3.5 a second in steps of the 0.05 s repeat.
        offset += 3.5f * 0.05f;
        renderer.material.mainTextureOffset = new Vector2(offset, 0);
    }
	
	void Main(){
		InvokeRepeating("tex", 0.05f, 0.05f);
	}
}
