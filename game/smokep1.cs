/*
 * Does the same smoke switching as planestatus and also hides or shows the plane. Start waits
 * three frames, then picks smoke and plane objects by this object's tag. check runs every quarter
 * second once Main starts it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class smokep1 : MonoBehaviour
{
    public GameObject smoke1;

    public GameObject smoke2;

    public float ss;

    public GameObject plane;

    public virtual IEnumerator Start()
    {
        yield return null;
        yield return null;
        yield return null;
        if (gameObject.tag == "damagep1")
        {
            smoke1 = GameObject.FindWithTag("p1smoke1");
            smoke2 = GameObject.FindWithTag("p1smoke2");
            plane = GameObject.FindWithTag("Player");
        }

        if (gameObject.tag == "damagep2")
        {
            smoke1 = GameObject.FindWithTag("p2smoke1");
            smoke2 = GameObject.FindWithTag("p2smoke2");
            plane = GameObject.FindWithTag("enemyplane");
        }
    }

    public virtual void check()
    {
        // Trace for a scale of 0.5: the first two tests fail and the third stops the smoke. The
        // plane's visibility stays as it was, because only 0 hides it and only exactly 1 shows it.
        ss = transform.localScale.x;
        if (!(ss <= 0) && !(ss > 0.25f))
        {
            smoke1.particleEmitter.emit = true;
            smoke2.particleEmitter.emit = true;
        }

        if (ss == 0)
        {
            smoke1.particleEmitter.emit = false;
            smoke2.particleEmitter.emit = false;
            // The plane stays hidden until the scale returns to exactly 1; values between 0 and 1
            // do not show it again.
            plane.renderer.enabled = false;
        }

        if (!(ss <= 0.25f))
        {
            smoke1.particleEmitter.emit = false;
            smoke2.particleEmitter.emit = false;
        }

        if (ss == 1) plane.renderer.enabled = true;
    }

    public virtual void Main()
    {
        InvokeRepeating("check", 0.25f, 0.25f);
    }
}
