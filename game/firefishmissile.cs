/*
 * fire spawns missile 50 units further along world z from this object, with this object's
 * rotation.
 */
using System;
using UnityEngine;
[Serializable]
public class firefishmissile : MonoBehaviour
{
    public GameObject missile;
    public virtual void fire()
    {
        Instantiate(missile, transform.position + new Vector3(0, 0, 50), transform.rotation);
    }
    
    public virtual void Main()
    {
    }
}
