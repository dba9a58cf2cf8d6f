using System;
using UnityEngine;

[Serializable()]
public class startangle : MonoBehaviour
{
	public Vector3 theangle;

	/// <summary>
	/// Lowercase awake is not a Unity message, so this runs only if it is called by name.
	/// </summary>
	public virtual void awake()
	{
		transform.eulerAngles = transform.eulerAngles + theangle;
	}

    public virtual void Main()
    {
    }
}
