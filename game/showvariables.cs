using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class showvariables : MonoBehaviour
{
    public virtual void Update()
    {
        // Shows spmaster.ggx and refreshes it every frame.
        guiText.text = RuntimeServices.op_Addition(string.Empty, spmaster.ggx);
    }

    public virtual void Main()
    {
    }
}
