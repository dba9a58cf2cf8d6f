/*
 * Plays one of three path animations on root, picked at random in Start or whenever change is
 * called.
 */
using System;
using UnityEngine;

[Serializable()]
public class startingpath : MonoBehaviour
{
	public int randy;

	public string[] paths;

	public GameObject root;

	public virtual void Start()
	{
		change();
	}

	public virtual void change()
	{
		// Range(0, 100) gives 0 to 99. Values 0-32 play paths[0], 67-99 play paths[1] and 33-66
		// play paths[2].
		randy = UnityEngine.Random.Range(0, 100);
		if (randy < 33)
		{
			root.animation.Play(paths[0]);
		}
		if (randy > 66)
		{
			root.animation.Play(paths[1]);
		}
		if (randy >= 33 && randy <= 66)
		{
			root.animation.Play(paths[2]);
		}
	}

	public virtual void Main()
	{
	}
}
