/*
 * At load, puts the skybox material for the current map on the main camera's Skybox component.
 */
using System;
using UnityEngine;

[Serializable]
public class skybox : MonoBehaviour
{
    public Material skymat1;

    public Material skymat2;

    public Material skymat3;

    public virtual void Awake()
    {
        // A map name not matched below leaves the camera's skybox unchanged. Quark and Ventosus
        // share skymat3.
        if (mpmaster.map == "Glacio")
            Camera.main.GetComponent<Skybox>().material = skymat1;
        if (mpmaster.map == "Nato") Camera.main.GetComponent<Skybox>().material = skymat2;
        if (mpmaster.map == "Quark") Camera.main.GetComponent<Skybox>().material = skymat3;
        if (mpmaster.map == "Ventosus") Camera.main.GetComponent<Skybox>().material = skymat3;
    }

    public virtual void Main()
    {
    }
}
