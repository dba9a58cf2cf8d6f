/*
 * Each frame, writes the current spmaster.ggx value into the attached GUI text.
 */
using System;
using UnityEngine;

[Serializable]
public class showvariables : MonoBehaviour
{
    public virtual void Update()
    {
        guiText.text = "" + spmaster.ggx;
    }

    public virtual void Main()
    {
    }
}
