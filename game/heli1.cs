using System;
using UnityEngine;

/// <summary>
/// The enemy helicopter that botshoot's other field names; nothing calls it.
/// </summary>
[Serializable]
public class heli1 : MonoBehaviour
{
}
