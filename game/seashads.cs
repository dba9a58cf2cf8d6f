/*
 * Destroys this object when the shared map name is Glacio, Quark or Ventosus, and keeps it on any
 * other map.
 */
using UnityEngine;

[System.Serializable]
public class seashads : MonoBehaviour
{
	public virtual void Awake ()
		{
		
		if(mpmaster.map == "Glacio")
		{
		Destroy(gameObject);
		
		}
		if(mpmaster.map == "Quark")
		{
		Destroy(gameObject);
		
		}
		if(mpmaster.map == "Ventosus")
		{
		Destroy(gameObject);
		
		}
		
		
	}
	
		public virtual void  Main (){
		
}
}
