/*
 * While mpmaster.gamestart is set, any object tagged enemyplane that enters or stays in this
 * trigger plays the enemyahead warning animation on message.
 */
using System;
using UnityEngine;
[Serializable]
public class enemyahead : MonoBehaviour
{
    public object able;
    public GameObject message;
    public virtual void OnTriggerEnter(Collider other)
    {
        if (mpmaster.gamestart && other.gameObject.tag == "enemyplane")
        {
            print("warning");
            // The IsPlaying check keeps the clip from restarting on every physics step while a
            // plane stays inside.
            if (!message.animation.IsPlaying("enemyahead"))
                message.animation.Play("enemyahead");
        }
    }
    
    public virtual void OnTriggerStay(Collider other)
    {
        if (mpmaster.gamestart && other.gameObject.tag == "enemyplane")
        {
            print("warning");
            if (!message.animation.IsPlaying("enemyahead"))
                message.animation.Play("enemyahead");
        }
    }
    
    public virtual void Main()
    {
    }
}
