/*
 * Turns a plane's two damage-smoke emitters on or off from this object's x scale. Start waits
 * three frames, then picks player one's or player two's smoke objects by this object's tag. After
 * that, check runs every quarter second once Main has started it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class planestatus : MonoBehaviour
{
    public GameObject smoke1;

    public GameObject smoke2;

    public float ss;

    public GameObject plane;

    public GameObject enemyplane;

    public bool ismine;

    public virtual IEnumerator Start()
    {
        yield return null;
        yield return null;
        yield return null;
        // With any tag other than these two, smoke1 and smoke2 stay unassigned.
        if (gameObject.tag == "damagep1")
        {
            smoke1 = GameObject.FindWithTag("p1smoke1");
            smoke2 = GameObject.FindWithTag("p1smoke2");
            plane = GameObject.FindWithTag("Player");
            ismine = true;
        }

        if (gameObject.tag == "damagep2")
        {
            smoke1 = GameObject.FindWithTag("p2smoke1");
            smoke2 = GameObject.FindWithTag("p2smoke2");
            plane = GameObject.FindWithTag("enemyplane");
            ismine = false;
        }
    }

    public virtual void check()
    {
        ss = transform.localScale.x;
        // Smoke is emitted only for a scale in (0, 0.25]. A scale of 0 or above 0.25 stops it, and
        // a negative scale leaves the emitters as they were.
        if (!(ss <= 0) && !(ss > 0.25f))
        {
            smoke1.particleEmitter.emit = true;
            smoke2.particleEmitter.emit = true;
        }

        if (ss == 0)
        {
            smoke1.particleEmitter.emit = false;
            smoke2.particleEmitter.emit = false;
        }

        if (!(ss <= 0.25f))
        {
            smoke1.particleEmitter.emit = false;
            smoke2.particleEmitter.emit = false;
        }
    }

    public virtual void Main()
    {
        InvokeRepeating("check", 0.25f, 0.25f);
    }
}
