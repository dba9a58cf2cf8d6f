/*
 * Sets the searock1 animation's playback speed to speedy1 on wake.
 */
using UnityEngine;

[System.Serializable]
public class searock1 : MonoBehaviour
{
	public float speedy1;
public virtual void  Awake (){
		animation["searock1"].speed = speedy1;
	}
	
	
	public virtual void  Main (){
}
}
