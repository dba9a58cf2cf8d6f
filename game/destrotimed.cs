using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using UnityEngine;
using Random = UnityEngine.Random;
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
        // Destroys this object t seconds after Main runs.
        Invoke("Destro", t);
    }
}
