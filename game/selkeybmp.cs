/*
 * When the player enters this trigger, it calls keyboard on the linked mpmenu2 menu, and once
 * limits that to the first entry.
 */
using UnityEngine;

[System.Serializable]
public class selkeybmp : MonoBehaviour
{
	
	public bool once;
	public mpmenu2 other;
public virtual void  OnTriggerEnter ( Collider other  ) 
{
  if(other.gameObject.tag == "Player")
  {
  		print ("keyb");
  		loady();
 	}
}	
	public virtual void  loady (){
		
		if(!once)
		{
	once = true;
		other.keyboard ();
	}
	}
	
		public virtual void  Main (){
}
}
