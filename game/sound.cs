/*
 * Plays the attached audio on Ventosus and destroys the object on other maps.
 */
using UnityEngine;

[System.Serializable]
public class sound : MonoBehaviour
{
	public virtual void  Awake (){

		if(mpmaster.map == "Ventosus")
		{
		audio.Play();
		}
		else
		Destroy(gameObject);
		
	}


	
	public virtual void  Main (){}
}
