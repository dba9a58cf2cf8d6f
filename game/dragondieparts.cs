/*
 * Debris piece for a dragon's death, following the same push sequence as dieparts but without the
 * upward force. Start schedules sink after one second and destruction after fifteen. godie makes
 * the rigidbody dynamic, applies three relative z pushes of t three frames apart and sets die.
 * After that, looper runs every 0.2 seconds once Main has run, adding a downward force and
 * shrinking t by 12 percent per tick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
[Serializable]
public class dragondieparts : MonoBehaviour
{
    public bool able;
    public int t;
    public int r;
    public bool die;
    public GameObject col;
    public dragondieparts()
    {
        t = -2222;
    }
    
    public virtual void Start()
    {
        Invoke("sink", 1);
        // Removes the piece 15 seconds after Start, whether or not it has landed.
        Invoke("destro", 15);
    }
    
    public virtual IEnumerator godie()
    {
        rigidbody.isKinematic = false;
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
        t = Random.Range(-3222, -6444);
        r = Random.Range(-5000, 5000);
    }
    
    public virtual void looper()
    {
        if (die)
        {
            rigidbody.AddForce(0, -400, 0);
            t = (int)(t * 0.88f);
        }
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "floor" && !able && die)
        {
            print("sink");
            rigidbody.drag = 10;
            able = true;
            // Floor contact sets drag to 10 now; sink runs three seconds later, lowering drag to
            // 2.75 and disabling col's collider.
            Invoke("sink", 3);
        }
    }
    
    public virtual void sink()
    {
        rigidbody.drag = 2.75f;
        // col must be assigned; only a missing collider on it is tolerated.
        if (col.gameObject.collider != null)
            col.gameObject.collider.enabled = false;
    }
    
    public virtual void destro()
    {
        Destroy(gameObject);
    }
    
    public virtual void Main()
    {
        InvokeRepeating("looper", 2, 0.2f);
    }
}
