/*
 * Trigger that, when a Player-tagged object enters, plays a sound, turns on spmaster.dpad, swaps
 * bg's material to mat2 and stores the dpad preference as 1.
 */
using System;
using UnityEngine;
[Serializable]
public class dpad : MonoBehaviour
{
    public Material mat1;
    public Material mat2;
    public GameObject bg;
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            audio.Play();
            spmaster.dpad = true;
            bg.renderer.material = mat2;
            // Stored in PlayerPrefs so the setting can be read again in later sessions.
            PlayerPrefs.SetInt("dpad", 1);
            print("dpad is now true");
        }
    }
    
    public virtual void Main()
    {
    }
}
