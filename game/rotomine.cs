/*
 * Spins the object about its local z axis at tt degrees a second, starting from angle 1. changedir
 * reverses the spin, and reseter sets able after a quarter second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class rotomine : MonoBehaviour
{
	public float rr;
	public float tt;
	public float nn;
	public bool able;
public rotomine ()
		    {
		       rr = 1;
		       
		    }
		    public virtual void Update (){
			rr += tt * Time.deltaTime;
			
			
			Vector3 angles = transform.localEulerAngles;
			angles.z = rr;
			transform.localEulerAngles = angles;
		}
		
		public virtual void changedir (){
		tt *= -1;
	}
		
						public virtual IEnumerator reseter (){
	yield return new WaitForSeconds (.25f);
	able = true;
	
	
	
	
	}
}
