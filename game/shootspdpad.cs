/*
 * Fires missiles from touches in the lower right of the screen under the touch-pad scheme, and
 * removes itself when spmaster.dpad is off. A touch counts when its x is past 86% of the width and
 * its y is under 20% of the height. Firing clears able, and delayit sets it again 0.25 seconds
 * later.
 */
using UnityEngine;

[System.Serializable]
public class shootspdpad : MonoBehaviour
{
	public bool able;
	 public Transform missile;
	public GameObject shooty;
	public int t;
	public 	float rate;
	public bool joy;
	public int limitx;
	public int limity;
	
	public virtual void  Awake (){
	
if(!spmaster.dpad)
	{
	Destroy(this);
	}
		// On a 1000 by 500 screen, limitx is 860 and limity is 100.
		limitx = (int)(Screen.width * .86f);
		limity = (int)(Screen.height * .2f);
 	 	able = true;
 	 	}
 		public virtual void  delayit ()
 	{
 		able = true;
 		}
 	
  	
    	public virtual void Update (){
   		Touch touch;
    
    			if (Input.touchCount == 1)
				{
   			 	touch = Input.GetTouch(0);
   			 	if (!(touch.position.x <= limitx))
   			 		if (!(touch.position.y >= limity))
   			 			if(able)
   			 	
   			 	{
   			 		
   			 		able = false;
   			 			shooty.audio.Play();
   			 		Instantiate (missile, transform.position, transform.rotation);
	
	  				Invoke("delayit",0.25f);
	  				}
   			 		
    			}
   				 
 			
   			if (Input.touchCount == 2)
			{
   			 	touch = Input.GetTouch(0);
   			 	if (!(touch.position.x <= limitx))
   			 		if (!(touch.position.y >= limity))
   			 			if(able)
   			 	
   			 	{
   			 		
   			 		able = false;
   			 			shooty.audio.Play();
   			 		Instantiate (missile, transform.position, transform.rotation);
	
	  				Invoke("delayit",0.25f);
	  				}
   			 		
   			 		
   			 		// The second touch also checks able, so two fingers in the zone still fire
   			 		// only one missile per quarter second.
   			 		touch = Input.GetTouch(1);
   			 	if (!(touch.position.x <= limitx))
   			 		if (!(touch.position.y >= limity))
   			 			if(able)
   			 	
   			 	{
   			 		
   			 		able = false;
   			 			shooty.audio.Play();
   			 		Instantiate (missile, transform.position, transform.rotation);
	
	  				Invoke("delayit",0.25f);
	  				}
   			 }
   			 
 }
			  }
