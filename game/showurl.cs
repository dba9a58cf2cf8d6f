/*
 * Each frame, stores the page URL and shows mpmaster.check, which splash fills with the downloaded
 * version text.
 */
using System;
using UnityEngine;

[Serializable]
public class showurl : MonoBehaviour
{
    public string urladdress;

    public virtual void Update()
    {
        urladdress = Application.absoluteURL;
        guiText.text = mpmaster.check;
    }

    public virtual void Main()
    {
    }
}
