/*
 * Steers a cyclops around four zones. dir holds a heading from 1 to 4 that right and left step up
 * or down with wraparound; each turn plays an animation and then rotates this transform 90 degrees
 * after one second. check runs every three seconds once Main has run and counts ticks. After more
 * than five ticks it starts jump if the heading is 1 and not jumped, or jumpback if the heading is
 * 3 and jumped; both move zones along z. Otherwise, while roto is set, it turns based on dir and
 * spmaster.zone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class cyclopsnav : MonoBehaviour
{
    public GameObject cyc;
    /// <summary>
    /// Heading index from 1 to 4, starting at 1.
    /// </summary>
    public int dir;
    public bool jumped;
    /// <summary>
    /// roto gates turning in check; it is cleared around a jump and set again two seconds later.
    /// </summary>
    public bool roto;
    public string tag;
    public int t;
    public Transform zones;
    public cyclopsnav()
    {
        dir = 1;
    }
    
    public virtual void Start()
    {
        roto = true;
    }
    
    public virtual IEnumerator jump()
    {
        print("jump");
        jumped = true;
        Vector3 position = zones.position;
        // zones moves to z 472 for the jump out and back to 0 in jumpback.
        position.z = 472;
        zones.position = position;
        animation.Play("cycjump1");
        cyc.animation.Play("cycjump001");
        yield return new WaitForSeconds(2);
        roto = true;
    }
    
    public virtual IEnumerator jumpback()
    {
        print("jump back");
        Vector3 position = zones.position;
        position.z = 0;
        zones.position = position;
        roto = false;
        animation.Play("cycjump2");
        cyc.animation.Play("cycjump001");
        yield return new WaitForSeconds(2);
        roto = true;
        jumped = false;
    }
    
    public virtual IEnumerator right()
    {
        print("turnright");
        cyc.animation.Play("turnright");
        yield return new WaitForSeconds(1);
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.y += 90;
        transform.eulerAngles = eulerAngles;
        dir++;
        // Wraps around, so dir 4 turning right becomes 1.
        if (dir > 4)
            dir = 1;
    }
    
    public virtual IEnumerator left()
    {
        print("turnleft");
        cyc.animation.Play("turnleft");
        yield return new WaitForSeconds(1);
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.y -= 90;
        transform.eulerAngles = eulerAngles;
        dir--;
        if (dir < 1)
            dir = 4;
    }
    
    public virtual void check()
    {
        // With a three-second repeat, t passes 5 on the sixth call, about 18 seconds after the
        // first schedule.
        t++;
        if (t > 5 && dir == 1 && !jumped)
        {
            t = 0;
            roto = false;
            StartCoroutine(jump());
        }
        if (t > 5 && dir == 3 && jumped)
        {
            t = 0;
            roto = false;
            StartCoroutine(jumpback());
        }
        // Turn table: each heading turns right when the zone is one or two after it, turns left
        // when the zone is the one before it, and does nothing when the zone equals dir. Heading 1
        // turns right for zones 2 and 3 and left for zone 4.
        if (roto)
            if (dir == 1 && (spmaster.zone == 2 || spmaster.zone == 3))
                StartCoroutine(right());
            else if (dir == 1 && spmaster.zone == 4)
                StartCoroutine(left());
            else if (dir == 2 && (spmaster.zone == 3 || spmaster.zone == 4))
                StartCoroutine(right());
            else if (dir == 2 && spmaster.zone == 1)
                StartCoroutine(left());
            else if (dir == 3 && (spmaster.zone == 4 || spmaster.zone == 1))
                StartCoroutine(right());
            else if (dir == 3 && spmaster.zone == 2)
                StartCoroutine(left());
            else if (dir == 4 && (spmaster.zone == 1 || spmaster.zone == 2))
                StartCoroutine(right());
            else if (dir == 4 && spmaster.zone == 3)
                StartCoroutine(left());
    }
    
    public virtual void Main()
    {
        InvokeRepeating("check", 3, 3);
    }
}
