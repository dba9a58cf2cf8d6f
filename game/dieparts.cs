/*
 * Debris piece of a crashing plane. godie, started from dieplane, makes the rigidbody dynamic,
 * gives one upward push and three relative z pushes of t spaced three frames apart, then sets die.
 * After that, looper runs every 0.2 seconds once Main has run, pulling the piece down and
 * shrinking t. The first floor contact adds heavy drag and disables the collider three seconds
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
[Serializable]
public class dieparts : MonoBehaviour
{
    public bool able;
    public int t;
    public int r;
    public bool die;
    public dieparts()
    {
        t = -2222;
    }
    
    public virtual IEnumerator godie()
    {
        rigidbody.isKinematic = false;
        rigidbody.AddForce(0, 900, 0);
        rigidbody.AddRelativeForce(0, 0, t);
        yield return null;
        yield return null;
        yield return null;
        rigidbody.AddRelativeForce(0, 0, t);
        yield return null;
        yield return null;
        yield return null;
        rigidbody.AddRelativeForce(0, 0, t);
        yield return null;
        yield return null;
        yield return null;
        die = true;
    }
    
    public virtual void Awake()
    {
        // t is drawn from Awake's range and replaces the constructor's -2222.
        t = Random.Range(-3222, -6444);
        r = Random.Range(-5000, 5000);
    }
    
    public virtual void looper()
    {
        if (die)
        {
            rigidbody.AddForce(0, -400, 0);
            // t shrinks by 12 percent per tick: -4000 becomes -3520.
            t = (int)(t * 0.88f);
        }
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // able limits this to the first floor contact after die is set.
        if (other.gameObject.tag == "floor" && !able && die)
        {
            rigidbody.drag = 10;
            able = true;
            Invoke("sink", 3);
        }
    }
    
    public virtual void sink()
    {
        if (gameObject.collider != null)
            gameObject.collider.enabled = false;
    }
    
    public virtual void Main()
    {
        InvokeRepeating("looper", 2, 0.2f);
    }
}
