/*
 * When a collider tagged enemybot enters while spmaster.bosshits is under 6 and no change is
 * running, change waits four seconds and plays one of two path animations on root, chosen at
 * random. It re-arms three seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
[Serializable]
public class changepath : MonoBehaviour
{
    public int randy;
    public string[] paths;
    public GameObject root;
    public bool able;
    public virtual void OnTriggerEnter(Collider other)
    {
        print("change path");
        if (spmaster.bosshits < 6 && other.gameObject.tag == "enemybot" && !able)
        {
            able = true;
            StartCoroutine(change());
        }
    }
    
    public virtual IEnumerator change()
    {
        yield return new WaitForSeconds(4);
        print("path");
        randy = Random.Range(0, 100);
        // Integer Random.Range excludes 100, so randy runs from 0 to 99; 51 to 99 picks paths[0]
        // and 0 to 50 picks paths[1].
        if (randy > 50)
            root.animation.Play(paths[0]);
        else
            root.animation.Play(paths[1]);
        yield return new WaitForSeconds(3);
        able = false;
    }
    
    public virtual void Main()
    {
    }
}
