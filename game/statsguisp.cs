/*
 * Single-player results screen. Awake shows the cursor, converts spmaster.timer into a time bonus,
 * adds the time, gem, kill and boss bonuses to spmaster.score and shows the breakdown in guiText.
 * donext plays the camera's sound, waits a second and loads the next level based on
 * spmaster.level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class statsguisp : MonoBehaviour
{
	public int levelscore;

	public bool able;

	public bool once;

	public string[] nextscene;

	public string stats;

	public GameObject cam;

	public virtual void Awake()
	{
		Screen.showCursor = true;
		print("mission success");
		if (mpmaster.web)
		{
		}
		spmaster.timer = 302 - spmaster.timer;
		// Each remaining tick is worth 100, each gem 250, each enemy 500 and each boss 1500. A
		// timer of 290 with 3 gems, 4 kills and 1 boss adds 1200+750+2000+1500 = 5450.
		spmaster.score = (int)(spmaster.score + (spmaster.timer * 100 + spmaster.gemcount * 250 + spmaster.enemykill * 500 + spmaster.bosskills * 1500));
		stats = "Time bonus:  " + spmaster.timer * 100 + " Points" + "\nGems collected : " + spmaster.gemcount + "\nEnemies destroyed : " + spmaster.enemykill + "\nBoss Kills : " + spmaster.bosskills + "\n\n Total score:  " + spmaster.score;
		guiText.text = stats;
	}

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(3f);
		able = true;
	}

	public virtual IEnumerator donext()
	{
		cam.audio.Play();
		yield return new WaitForSeconds(1f);
		Screen.showCursor = false;
		print("do next");
		once = true;
		// Levels 9, 8, 10, 2, 6 and 7 each map to a fixed next scene, and any other value loads
		// nothing.
		if (spmaster.level == 9)
		{
			Application.LoadLevel("skybattleslevel8");
		}
		if (spmaster.level == 8)
		{
			Application.LoadLevel("skybattleslevel10");
		}
		if (spmaster.level == 10)
		{
			Application.LoadLevel("skybattleslevel2");
		}
		if (spmaster.level == 2)
		{
			Application.LoadLevel("skybattleslevel10");
		}
		if (spmaster.level == 6)
		{
			Application.LoadLevel("skybattleslevel7");
		}
		if (spmaster.level == 7)
		{
			Application.LoadLevel("skybattleslevel6");
		}
	}

	public virtual void Update()
	{
	}

    public virtual void Main()
    {
    }
}
