/*
 * End-of-level results: Awake shows the cursor, adds gem, kill and boss bonuses to spmaster.score
 * and writes the breakdown to guiText, and Start sets able after three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class endstatsguisp : MonoBehaviour
{
    public int levelscore;
    public bool able;
    public string nextscene;
    public string stats;
    public virtual void Awake()
    {
        Screen.showCursor = true;
        // GUIText positions are in viewport units, so web builds place the text near the screen
        // centre.
        if (mpmaster.web)
            transform.position = new Vector3(0.5f, 0.55f, 0);
        // For example, 4 gems, 10 kills and 1 boss add 1000 + 5000 + 1500 = 7500.
        spmaster.score += spmaster.gemcount * 250 + spmaster.enemykill * 500 + spmaster.bosskills * 1500;
        stats = "Time bonus:  " + 0 + " Points" + "\nGems collected : " + spmaster.gemcount + "\nEnemies destroyed : " + spmaster.enemykill + "\nBoss Kills : " + spmaster.bosskills + "\n\n Total score:  " + spmaster.score;
        guiText.text = stats;
    }
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        able = true;
    }
    
    public virtual void Main()
    {
    }
}
