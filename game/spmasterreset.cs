/*
 * On Awake, zeroes the shared spmaster gem, kill and timer counters and clears its robotdie and
 * levelend flags.
 */
using System;
using UnityEngine;

[Serializable()]
public class spmasterreset : MonoBehaviour
{
	public virtual void Awake()
	{
		spmaster.gemcount = 0;
		spmaster.robotdie = false;
		spmaster.timer = 0;
		spmaster.levelend = false;
		spmaster.enemykill = 0;
	}

    public virtual void Main()
    {
    }
}
