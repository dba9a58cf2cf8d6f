using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Boo.Lang.Runtime.DynamicDispatching;
using UnityEngine;
using Random = UnityEngine.Random;
[Serializable]
public class destro : MonoBehaviour
{
    public virtual void Awake()
    {
        // Removes this object on the Glacio and Nato maps before it starts.
        if (mpmaster.map == "Glacio" || mpmaster.map == "Nato")
            Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }
}
