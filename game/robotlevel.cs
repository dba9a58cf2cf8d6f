/*
 * When the player touches this trigger, it removes the player, swaps in mat, plays the attached
 * sound and loads skybattleslevel2 one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class robotlevel : MonoBehaviour
{

	public  bool able;
	public bool once;
	public string level;
	public float xx;
	public float os;
	public Material mat;
	public robotlevel()
	{
	xx = 0.475f;
	}

	public virtual void  Awake (){
	}
	
	
	
	
	public virtual void  Start (){
	able = true;
	
	
	}
	
	

	public virtual IEnumerator loady (){
		renderer.material = mat;
		audio.Play();
		
		yield return new WaitForSeconds (1);
		
		Application.LoadLevel(level);
	}
	
    public virtual void  OnTriggerEnter ( Collider other  ) 
{
  
  if(other.gameObject.tag == "Player")
  {
  
  // This assignment replaces any level set in the inspector.
  level = "skybattleslevel2";
  Destroy(other.gameObject);
	StartCoroutine(loady());
	}
}
}
