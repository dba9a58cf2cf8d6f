/*
 * Each frame places this object 82 units above target by copying target's position, leaving its
 * own rotation untouched.
 */
using System;
using UnityEngine;
[Serializable]
public class cyctop : MonoBehaviour
{
    public Transform target;
    public Transform myt;
    public virtual void Awake()
    {
        myt = transform;
    }
    
    public virtual void Update()
    {
        myt.position = target.position + new Vector3(0, 82, 0);
    }
    
    public virtual void Main()
    {
    }
}
