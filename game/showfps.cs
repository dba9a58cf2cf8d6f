/*
 * Writes the smoothed frames per second, to one decimal, into the attached GUIText each frame.
 */
using UnityEngine;

[System.Serializable]
public class showfps : MonoBehaviour
{
public  showfps ()
    	{
       
       
    	}
	    public virtual void Update()
    	{
   			float fps= 1.0f / Time.smoothDeltaTime;
   			GetComponent<GUIText>().text = fps.ToString("#,##0.0");
    	}
}
