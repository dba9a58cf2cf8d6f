/*
 * Shows player two's rank as a row of up to ten star objects. Once Main has run, find is called
 * every three seconds. While mpmaster.gamestart is false, every star is hidden. While it is true,
 * find either looks up the object tagged "p2rate" or, once it has that object, reads the kill
 * count from it into mpmaster.p2kills and lets checkstars pick how many stars to show. The found
 * flag carries across calls, so lookup and reading happen on separate calls.
 */
using System;
using UnityEngine;

[Serializable]
public class p2rate : MonoBehaviour
{
    /// <summary>
    /// The stars, in order; s1 is always the first one shown and s10 the last.
    /// </summary>
    public GameObject s1;

    public GameObject s2;

    public GameObject s3;

    public GameObject s4;

    public GameObject s5;

    public GameObject s6;

    public GameObject s7;

    public GameObject s8;

    public GameObject s9;

    public GameObject s10;

    /// <summary>
    /// The object tagged "p2rate", whose local x position carries player two's kill count.
    /// </summary>
    public GameObject p2rateobj;

    /// <summary>
    /// True once p2rateobj has been located; a lookup is made only while it is false.
    /// </summary>
    public bool found;

    /// <summary>
    /// Runs find once at load, so the stars are hidden at once if no game has started.
    /// </summary>
    public virtual void Awake()
    {
        find();
    }

    /// <summary>
    /// The read runs before the lookup. A call that finds the object therefore does not read from
    /// it; the first read comes on the next call, three seconds later.
    /// </summary>
    public virtual void find()
    {
        if (mpmaster.gamestart)
        {
            // The tagged object is gone (the other player left), so it is searched for again.
            if (p2rateobj == null) found = false;
            if (found)
            {
                // The cast drops the fraction, so an x of 12.9 gives 12 kills.
                mpmaster.p2kills = (int)p2rateobj.transform.localPosition.x;
                print("mpmaster.p2kills  " + mpmaster.p2kills);
                checkstars();
            }

            // Re-checked here because the read above may have just cleared found.
            if (!found)
            {
                p2rateobj = GameObject.FindWithTag("p2rate");
                if (p2rateobj == null) found = false;
                if (p2rateobj != null) found = true;
            }
        }
        else
        {
            nostars();
        }
    }

    /// <summary>
    /// Hides all ten stars. find calls it whenever a game has not started.
    /// </summary>
    public virtual void nostars()
    {
        s1.renderer.enabled = false;
        s2.renderer.enabled = false;
        s3.renderer.enabled = false;
        s4.renderer.enabled = false;
        s5.renderer.enabled = false;
        s6.renderer.enabled = false;
        s7.renderer.enabled = false;
        s8.renderer.enabled = false;
        s9.renderer.enabled = false;
        s10.renderer.enabled = false;
    }

    /// <summary>
    /// The blocks run in order and each one overwrites all ten stars, so the last true condition
    /// wins. For 45 kills: the block for 5 or more shows two stars, the block for more than 20
    /// shows three, the block for more than 40 shows four, and the block for more than 60 fails.
    /// The result is four stars. Zero or negative kills still show one star.
    /// </summary>
    public virtual void checkstars()
    {
        if (mpmaster.p2kills < 5)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = false;
            s3.renderer.enabled = false;
            s4.renderer.enabled = false;
            s5.renderer.enabled = false;
            s6.renderer.enabled = false;
            s7.renderer.enabled = false;
            s8.renderer.enabled = false;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        // Uses >= while the later bands use >, so exactly 5 kills already gives two stars, but
        // exactly 20 still gives only two.
        if (mpmaster.p2kills >= 5)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = false;
            s4.renderer.enabled = false;
            s5.renderer.enabled = false;
            s6.renderer.enabled = false;
            s7.renderer.enabled = false;
            s8.renderer.enabled = false;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        if (mpmaster.p2kills > 20)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = false;
            s5.renderer.enabled = false;
            s6.renderer.enabled = false;
            s7.renderer.enabled = false;
            s8.renderer.enabled = false;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        if (mpmaster.p2kills > 40)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = true;
            s5.renderer.enabled = false;
            s6.renderer.enabled = false;
            s7.renderer.enabled = false;
            s8.renderer.enabled = false;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        if (mpmaster.p2kills > 60)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = true;
            s5.renderer.enabled = true;
            s6.renderer.enabled = false;
            s7.renderer.enabled = false;
            s8.renderer.enabled = false;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        if (mpmaster.p2kills > 80)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = true;
            s5.renderer.enabled = true;
            s6.renderer.enabled = true;
            s7.renderer.enabled = false;
            s8.renderer.enabled = false;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        if (mpmaster.p2kills > 100)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = true;
            s5.renderer.enabled = true;
            s6.renderer.enabled = true;
            s7.renderer.enabled = true;
            s8.renderer.enabled = false;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        if (mpmaster.p2kills > 200)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = true;
            s5.renderer.enabled = true;
            s6.renderer.enabled = true;
            s7.renderer.enabled = true;
            s8.renderer.enabled = true;
            s9.renderer.enabled = false;
            s10.renderer.enabled = false;
        }

        if (mpmaster.p2kills > 400)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = true;
            s5.renderer.enabled = true;
            s6.renderer.enabled = true;
            s7.renderer.enabled = true;
            s8.renderer.enabled = true;
            s9.renderer.enabled = true;
            s10.renderer.enabled = false;
        }

        // Above 600 kills all ten stars show; no higher band exists.
        if (mpmaster.p2kills > 600)
        {
            s1.renderer.enabled = true;
            s2.renderer.enabled = true;
            s3.renderer.enabled = true;
            s4.renderer.enabled = true;
            s5.renderer.enabled = true;
            s6.renderer.enabled = true;
            s7.renderer.enabled = true;
            s8.renderer.enabled = true;
            s9.renderer.enabled = true;
            s10.renderer.enabled = true;
        }
    }

    /// <summary>
    /// Starts the three-second polling after a three-second delay.
    /// </summary>
    public virtual void Main()
    {
        InvokeRepeating("find", 3, 3);
    }
}
