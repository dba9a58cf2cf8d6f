/*
 * When the player enters this trigger, it calls splay on the linked spmpmenu2 menu, and once
 * limits that to the first entry.
 */
using UnityEngine;

[System.Serializable]
public class sp : MonoBehaviour
{
	public bool once;
	
	public spmpmenu2 other;
public virtual void  OnTriggerEnter ( Collider other  ) 
{
  if(other.gameObject.tag == "Player")
  {
  		print ("sp");
  		loady();
 	}
}	
	public virtual void  loady (){
		
		if(!once)
		{
	once = true;
		other.splay ();
	}
	}
	
		public virtual void  Main (){
}
}
