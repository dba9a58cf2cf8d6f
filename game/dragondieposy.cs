/*
 * On Awake, raises this object 100 units in world y, so y 20 becomes 120.
 */
using System;
using UnityEngine;
[Serializable]
public class dragondieposy : MonoBehaviour
{
    public virtual void Awake()
    {
        Vector3 position = transform.position;
        position.y += 100;
        transform.position = position;
    }
    
    public virtual void Main()
    {
    }
}
