/*
 * Spawns one copy of heli at this object's position and rotation when it wakes.
 */
using UnityEngine;

[System.Serializable]
public class spawnhelisp : MonoBehaviour
{
	public float id;
	public GameObject heli;
	
	public virtual void  Awake (){
	
	spawn();
	
	
}
	public virtual void  spawn (){
	Instantiate(heli, this.gameObject.transform.position, this.gameObject.transform.rotation);
	
}



	public virtual void  Main (){
}
}
