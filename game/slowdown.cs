/*
 * Raises the rigidbody mass to 1.2 while inside a trigger tagged slow, and sets it back to 1 on
 * leaving.
 */
using UnityEngine;

[System.Serializable]
public class slowdown : MonoBehaviour
{
	public virtual void  OnTriggerEnter ( Collider other  ) 
	{
 		 if(other.gameObject.tag == "slow")
 		 {
  			rigidbody.mass = 1.2f;
 		 }
	}
	
	public virtual void OnTriggerExit ( Collider other  ) 
	{
 		 if(other.gameObject.tag == "slow")
 		 {
  			rigidbody.mass = 1;
 		 }
	}
	
	public virtual void  Main (){
}
}
