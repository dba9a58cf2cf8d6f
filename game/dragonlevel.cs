/*
 * Loads a fixed level when the player enters this trigger: the player object is removed, the
 * material swaps and the sound plays, and the load follows one second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class dragonlevel : MonoBehaviour
{
    public bool able;
    public bool once;
    public string level;
    public float xx;
    public float os;
    public Material mat;
    public dragonlevel()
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
            level = "skybattleslevel8";
            // The player is destroyed before the load starts, so later entries by a player cannot
            // start a second load.
            Destroy(other.gameObject);
            StartCoroutine(loady());
        }
    }
    
    public virtual void Main()
    {
    }
}
