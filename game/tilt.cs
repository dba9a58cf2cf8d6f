/*
 * Awake restores the saved dpad preference into spmaster.dpad and picks bg's material to match. A
 * Player entering this trigger switches back to non-dpad, plays the sound and saves 0.
 */
using System;
using UnityEngine;

[Serializable()]
public class tilt : MonoBehaviour
{
    public Material mat1;

    public Material mat2;

    public GameObject bg;

    public int pp;

    public virtual void Awake()
    {
        // GetInt returns 0 when the key is absent, so a first run takes the mat1 branch. Any value
        // other than 0 or 1 changes nothing.
        pp = PlayerPrefs.GetInt("dpad");
        if (pp == 1)
        {
            spmaster.dpad = true;
            bg.renderer.material = mat2;
            print("dpad is true");
        }
        if (pp == 0)
        {
            spmaster.dpad = false;
            print("dpad is false");
            bg.renderer.material = mat1;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            audio.Play();
            spmaster.dpad = false;
            bg.renderer.material = mat1;
            PlayerPrefs.SetInt("dpad", 0);
        }
    }

    public virtual void Main()
    {
    }
}
