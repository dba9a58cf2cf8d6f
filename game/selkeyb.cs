/*
 * When the player enters this trigger, it calls keyboard on the linked kbmousesingleplayer2 menu,
 * and once limits that to the first entry.
 */
using UnityEngine;

[System.Serializable]
public class selkeyb : MonoBehaviour
{
	
	public bool once;
	public kbmousesingleplayer2 other;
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
