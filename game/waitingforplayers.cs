/*
 * Once Main has run, checks every second whether a game has started. If it has, the object shows
 * mat1. Otherwise, both scores are reset to zero and the object shows mat2.
 */
using System;
using UnityEngine;

[Serializable]
public class waitingforplayers : MonoBehaviour
{
    public Material mat1;

    public Material mat2;

    public virtual void check()
    {
        if (mpmaster.gamestart) renderer.material = mat1; else
        {
            mpmaster.p1score = 0;
            mpmaster.p2score = 0;
            renderer.material = mat2;
        }
    }

    public virtual void Main()
    {
        InvokeRepeating("check", 1, 1);
    }
}
