/*
 * On Awake, removes this object when mpmaster.map is Glacio or Nato.
 */
using System;
using UnityEngine;
[Serializable]
public class destro : MonoBehaviour
{
    public virtual void Awake()
    {
        if (mpmaster.map == "Glacio" || mpmaster.map == "Nato")
            Destroy(gameObject);
    }
    
    public virtual void Main()
    {
    }
}
