/*
 * Controls a plane's crash. godie makes the rigidbody dynamic, destroys the three shooter objects
 * and sets die, after which Update adds a constant downward force each frame. The first contact
 * with an object tagged world or floor while dying hides the plane, drops ko to local y 0 and
 * plays its sound, and starts godie on all ten dieparts pieces. One frame later it plays the bigx
 * effect at the plane's local position and nearly freezes the three path animations on root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class dieplane : MonoBehaviour
{
    public bool die;
    public GameObject shooter1;
    public GameObject shooter2;
    public GameObject shooter3;
    public GameObject root;
    public GameObject parenty;
    public GameObject explo;
    /// <summary>
    /// once guards godie and once2 guards the ground impact, so each body runs at most one time.
    /// </summary>
    public bool once;
    public bool once2;
    public GameObject ko;
    public dieparts otherscript1;
    public dieparts otherscript2;
    public dieparts otherscript3;
    public dieparts otherscript4;
    public dieparts otherscript5;
    public dieparts otherscript6;
    public dieparts otherscript7;
    public dieparts otherscript8;
    public dieparts otherscript9;
    public dieparts otherscript10;
    public ParticleSystem bigx;
    public virtual void godie()
    {
        if (!once)
        {
            once = true;
            rigidbody.isKinematic = false;
            Destroy(shooter1);
            Destroy(shooter2);
            Destroy(shooter3);
            die = true;
        }
    }
    
    public virtual void Update()
    {
        if (die)
            rigidbody.AddForce(0, -100, 0);
    }
    
    /// <summary>
    /// Returning IEnumerator lets Unity run this trigger message as a coroutine, which makes the
    /// one-frame wait below possible.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "world" || other.gameObject.tag == "floor")
            if (die && !once2)
            {
                once2 = true;
                renderer.enabled = false;
                print("die plane " + transform.rotation);
                Vector3 localPosition = ko.transform.localPosition;
                localPosition.y = 0;
                ko.transform.localPosition = localPosition;
                ko.audio.Play();
                StartCoroutine(otherscript1.godie());
                StartCoroutine(otherscript2.godie());
                StartCoroutine(otherscript3.godie());
                StartCoroutine(otherscript4.godie());
                StartCoroutine(otherscript5.godie());
                StartCoroutine(otherscript6.godie());
                StartCoroutine(otherscript7.godie());
                StartCoroutine(otherscript8.godie());
                StartCoroutine(otherscript9.godie());
                StartCoroutine(otherscript10.godie());
                yield return null;
                // bigx is optional; when it is missing, the effect is skipped.
                if (bigx != null)
                {
                    bigx.transform.localPosition = transform.localPosition;
                    bigx.Play();
                }
                // A speed of 0.0001 leaves the path clips playing but nearly stationary at their
                // current time.
                root.animation["path1"].speed = 0.0001f;
                root.animation["path2"].speed = 0.0001f;
                root.animation["path3"].speed = 0.0001f;
            }
    }
    
    public virtual void Main()
    {
    }
}
