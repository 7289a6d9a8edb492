/*
 * On screens narrower than 1.35 width to height, such as 4:3 (1.33), Start scales the object's x
 * position by 0.91, pulling it toward x = 0.
 */
using System;
using UnityEngine;

[Serializable]
public class touch_icon_ar_mover : MonoBehaviour
{
    public virtual void Start()
    {
        if ((float)Screen.width / Screen.height < 1.35f)
        {
            transform.position = new Vector3(0.91f * transform.position.x, transform.position.y, transform.position.z);
        }
    }

    public virtual void Main()
    {
    }
}
