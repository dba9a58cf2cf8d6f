/*
 * Player-tagged trigger that, on first entry, plays a sound, waits one second, hides the cursor
 * and loads a scene chosen from spmaster.level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class continuemission : MonoBehaviour
{
    public bool once;
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
            StartCoroutine(loady());
    }
    
    public virtual IEnumerator loady()
    {
        // once is set before the wait, so entries during that second start coroutines that end at
        // once.
        if (!once)
        {
            once = true;
            audio.Play();
            yield return new WaitForSeconds(1);
            Screen.showCursor = false;
            print("do next");
            once = true;
            // Each check is a separate if, so every match for the current level issues a LoadLevel
            // call, and a level that matches none loads nothing.
            if (spmaster.level == 9)
                Application.LoadLevel("skybattleslevel8");
            if (spmaster.level == 8)
                Application.LoadLevel("skybattleslevel6");
            if (spmaster.level == 10)
                Application.LoadLevel("skybattleslevel2");
            if (spmaster.level == 8)
                Application.LoadLevel("skybattleslevel10");
            if (spmaster.level == 6)
                Application.LoadLevel("skybattleslevel2");
            if (spmaster.level == 2)
                Application.LoadLevel("skybattleslevel10");
        }
    }
    
    public virtual void Main()
    {
    }
}
