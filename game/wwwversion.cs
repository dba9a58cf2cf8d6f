using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class wwwversion : MonoBehaviour
{
    public string url = "http://www.updates.example/sometext.txt"; //The address of the .txt file you want to put into a string
    public string myText;
	
	IEnumerator Start () 
	{	
	// The request runs asynchronously; yielding it resumes this coroutine once the download
	// finishes.
	WWW guiwww = new WWW(url);
	yield return guiwww;
	myText = guiwww.text;
	// Needs a GUIText component on the same object to show the downloaded text.
	guiText.text = myText;
	}
	
	void Main () {}
}
