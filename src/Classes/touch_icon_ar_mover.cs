using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class touch_icon_ar_mover : MonoBehaviour
{
    public virtual void Start()
    {
        if (!(UnityBuiltins.parseFloat(Screen.width) / UnityBuiltins.parseFloat(Screen.height) >= 1.35f))
        {
            transform.position = new Vector3(0.91f * transform.position.x, transform.position.y, transform.position.z);
        }
    }

    public virtual void Main()
    {
    }
}
