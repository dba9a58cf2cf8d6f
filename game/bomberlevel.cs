/*
 * Level exit trigger: when an object tagged Player enters, it is destroyed and the next scene name
 * is set. loady then swaps this object's material, plays its sound and loads that scene one second
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class bomberlevel : MonoBehaviour
{
    public bool able;
    public bool once;
    public string level;
    public float xx;
    public float os;
    public Material mat;
    public bomberlevel()
    {
        xx = 0.475f;
    }
    
    public virtual void Awake()
    {
    }
    
    public virtual void Start()
    {
        able = true;
    }
    
    public virtual IEnumerator loady()
    {
        renderer.material = mat;
        audio.Play();
        yield return new WaitForSeconds(1);
        Application.LoadLevel(level);
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // level is overwritten here, so any earlier value of the field is not what loady
            // loads.
            level = "skybattleslevel9";
            Destroy(other.gameObject);
            StartCoroutine(loady());
        }
    }
    
    public virtual void Main()
    {
    }
}
