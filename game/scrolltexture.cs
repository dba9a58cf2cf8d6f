using UnityEngine;

[System.Serializable]
public class scrolltexture : MonoBehaviour
{
	public float scrollSpeed;
	public float offset;
public  scrolltexture()
    {
       scrollSpeed = 0.5f;
       
    }
	public virtual void  Start (){
	
}
	/// <summary>
	/// The normal map scrolls on the other axis from the main texture.
	/// </summary>
	public virtual void  tex (){
		offset += (scrollSpeed * 0.05f);
	
	renderer.material.mainTextureOffset = new Vector2 (0, -offset);
		renderer.material.SetTextureOffset ("_BumpMap", new Vector2 (offset, 0));
	
		
}
	/// <summary>
	/// The engine calls Main before Start; the texture moves on every 0.05 seconds.
	/// </summary>
	public virtual void  Main (){
	
	InvokeRepeating("tex",0.05f,0.05f);
	
}
}
