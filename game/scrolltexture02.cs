/*
 * Scrolls the main texture along v by scrollSpeed units a second, in steps every 0.05 seconds
 * started from Main.
 */
using UnityEngine;

[System.Serializable]
public class scrolltexture02 : MonoBehaviour
{
	public float scrollSpeed;
	public float offset;
public  scrolltexture02()
    {
       scrollSpeed = 0.5f;
       
    }
	public virtual void  Start (){
	
}
	public virtual void  tex (){
		offset += (scrollSpeed * 0.05f);
		
	
	renderer.material.mainTextureOffset = new Vector2 (0, offset);
		
	
		
}
	public virtual void  Main (){
	
	InvokeRepeating("tex",0.05f,0.05f);
	
}
}
