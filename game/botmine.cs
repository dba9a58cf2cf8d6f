/*
 * Holds a mine object and a once flag; the mine coroutine logs, waits two seconds and then clears
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class botmine : MonoBehaviour
{
    public bool once;
    public GameObject themine;
    public virtual IEnumerator mine()
    {
        print("mine");
        yield return new WaitForSeconds(2);
        once = false;
    }
    
    public virtual void Main()
    {
    }
}
