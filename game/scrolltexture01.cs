using UnityEngine;

[System.Serializable]
public class scrolltexture01 : MonoBehaviour
{
	public float scrollSpeed;
	public float offset;
public  scrolltexture01()
    {
       scrollSpeed = 0.5f;
       
    }
	public virtual void  Start (){
	
}
	public virtual void  tex (){
		// One step of the 0.05 second repeat, so scrollSpeed is the distance a second.
		offset += (scrollSpeed * 0.05f);
		
	
	// A negative x offset scrolls the texture the opposite way to a positive one.
	renderer.material.mainTextureOffset = new Vector2 (-offset, 0);
		
}
	public virtual void  Main (){
		InvokeRepeating("tex",0.05f,0.05f);
}
}
