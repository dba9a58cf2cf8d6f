/*
 * Once Main runs, this object is destroyed after t seconds.
 */
using System;
using UnityEngine;
[Serializable]
public class destrotimed : MonoBehaviour
{
    public float t;
    public virtual void Destro()
    {
        Destroy(gameObject);
    }
    
    public virtual void Main()
    {
        Invoke("Destro", t);
    }
}
