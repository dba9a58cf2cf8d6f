/*
 * Turns on snow particles on the default layer only on the Glacio map, and destroys the object
 * elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class snow : MonoBehaviour
{
	public ParticleSystem part;
	
	public virtual void  Awake (){
		part.enableEmission = false;
		gameObject.layer = 3;
		if(mpmaster.map == "Glacio")
		{
		part.enableEmission = true;
		gameObject.layer = 0;
		}
		else
		Destroy(gameObject);
	}
	
	
	public virtual void  Main (){
}
}
