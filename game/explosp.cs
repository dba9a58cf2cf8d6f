/*
 * Removes its own GameObject three seconds after it wakes, through a delayed call to destro.
 */
using UnityEngine;

public class explosp : MonoBehaviour
{
	
	void Awake () 
	{
		Invoke("destro",3);
	}
	
	void destro()
	{
		Destroy(gameObject);
	}
}
