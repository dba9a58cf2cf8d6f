/*
 * End-of-level score screen. Awake stops the SpaceCraft with heavy drag, hides the vizplane
 * renderer, turns spmaster.timer into a time bonus and adds the bonuses to spmaster.score for
 * display. Three seconds after Start, any touch loads the menu scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class statsgui : MonoBehaviour
{
	public int levelscore;

	public GameObject plane;

	public GameObject plane2;

	public bool able;

	public virtual void Awake()
	{
		plane = GameObject.FindWithTag("SpaceCraft");
		plane2 = GameObject.FindWithTag("vizplane");
		plane.rigidbody.drag = 200f;
		plane2.renderer.enabled = false;
		transform.position = new Vector3(0.3f, 0.65f, 0f);
		if (mpmaster.web)
		{
			transform.position = new Vector3(0.2f, 0.65f, 0f);
		}
		// The bonus is 302 minus the ticks counted. A timer of 250 gives 52, worth 5200 points,
		// plus 250 per gem and 200 per kill.
		spmaster.timer = 302 - spmaster.timer;
		spmaster.score = (int)(spmaster.score + (spmaster.timer * 100 + spmaster.gemcount * 250 + spmaster.enemykill * 200));
		guiText.text = "Time bonus:  " + spmaster.timer * 100 + " Points" + "\nGems collected : " + spmaster.gemcount + "\nEnemies destroyed : " + spmaster.enemykill + "\n\n Total score:  " + spmaster.score;
	}

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(3f);
		able = true;
	}

	public virtual void Update()
	{
		if (able && Input.touchCount > 0)
		{
			Application.LoadLevel("menusp-ios");
		}
	}

    public virtual void Main()
    {
    }
}
