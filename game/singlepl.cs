/*
 * When the player touches this trigger, it removes the player and hides the cursor. It then plays
 * the attached sound and, when reporting is on, sends a web request to url. One second later it
 * loads a menu level chosen by mp and the shared mobile setting.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class singlepl : MonoBehaviour
{
	public bool once;
	public bool toggleTxt;
	public bool togglescreen;
	public bool mp;
	public string myText;
	public string url;
	
	public virtual void  Awake (){
	if(mpmaster.mobile)
	{
	url = "http://reports.example/demoandroidsp.txt";
	}
	
	}
	
	
	public virtual IEnumerator loady (){
		Screen.showCursor = false;
		audio.Play();
		if(mpmaster.report)
		{
		WWW guiwww = new WWW (url);
		}
		
		
		yield return new WaitForSeconds (1);
		if(!mp)
		{
		if(!mpmaster.mobile)
		{
		once = true;
		Application.LoadLevel("menukbmousedemo");
		}
		if(mpmaster.mobile)
		{
		once = true;
 
		Application.LoadLevel("menudemomobile");
		
		}
		}
		if(mp)
		{
		if(!mpmaster.mobile)
		{
		once = true;
		Application.LoadLevel("menu");
		}
		if(mpmaster.mobile)
		{
		
		print (mp + " " + "gomp");
		once = true;
		
		Application.LoadLevel("skybattles-mp1");
		}
		
		}
	
	}


	public virtual void  OnTriggerEnter ( Collider other  ) 
{
  
  if(other.gameObject.tag == "Player")
  {
  		// mp is set false before loading, so this path picks the single player menus.
  		mp = false;
  	StartCoroutine(loady());
  	
  	Destroy(other.gameObject);
  
  }
	}
}
