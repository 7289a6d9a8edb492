/*
 * Pulses the object's scale each frame by adding half the sine of elapsed time, between -0.5 and
 * 0.5, to every axis of the scale recorded in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class touch_circle_animate : MonoBehaviour
{
    private Vector3 ori_scale;

    private float schange;

    public virtual void Start()
    {
        ori_scale = transform.localScale;
    }

    public virtual void Update()
    {
        schange = Mathf.Sin(Time.time) / 2f;
        transform.localScale = ori_scale + new Vector3(schange, schange, schange);
    }

    public virtual void Main()
    {
    }
}
