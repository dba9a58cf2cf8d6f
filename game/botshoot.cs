/*
 * Bot targeting trigger: a Player-tagged collider that enters, stays in or leaves the trigger
 * while once is clear causes a call to shoot, sets once and starts delay. shoot only sets onceonce
 * and schedules attackreset ten seconds later, so the two flags give a short trigger cooldown and
 * a longer attack cooldown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class botshoot : MonoBehaviour
{
    public Rigidbody projectile;
    public bool onceonce;
    public bool once;
    public heli1 other;
    public virtual void shoot()
    {
        // A repeat call within those ten seconds does nothing.
        if (!onceonce)
        {
            onceonce = true;
            Invoke("attackreset", 10f);
        }
    }
    
    public virtual void attackreset()
    {
        onceonce = false;
    }

    
    public virtual IEnumerator delay()
    {
        // Four frame waits and then one second, so the trigger stays closed for just over one
        // second.
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return new WaitForSeconds(1);
        once = false;
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !once)
        {
            print("shoot player");
            shoot();
            once = true;
            StartCoroutine(delay());
        }   
    }
    
    public virtual void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !once)
        {
            print("shoot player");
            shoot();
            once = true;
            StartCoroutine(delay());
        }
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !once)
        {
            print("shoot player");
            shoot();
            once = true;
            StartCoroutine(delay());
        }
    }
    
    public virtual void Main()
    {
    }
}
