/*
 * Every 0.3 seconds after Main runs, writes mpmaster.p2score into the attached GUI text.
 */
using System;
using UnityEngine;

[Serializable]
public class scorep2gui : MonoBehaviour
{
    public virtual void score()
    {
        guiText.text = "" + mpmaster.p2score;
    }

    public virtual void Main()
    {
        InvokeRepeating("score", 0.3f, 0.3f);
    }
}
