/*
 * Every other frame, sets the bubble's scale to its starting scale plus a slow wobble of amplitude
 * wobble_ratio. The wobble runs at half the time rate, so one cycle takes about 12.6 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class BubbleWobble : MonoBehaviour
{
    public float wobble_ratio;

    public bool update_frame;

    private Vector3 orig_scale;

    public BubbleWobble()
    {
        wobble_ratio = 0.01f;
    }

    public virtual void Start()
    {
        orig_scale = transform.localScale;
    }

    public virtual void Update()
    {
        if (update_frame)
        {
            transform.localScale = orig_scale + wobble_ratio * new Vector3(Mathf.Sin(Time.time / 2), Mathf.Cos(Time.time / 2), Mathf.Cos(-Time.time / 2));
        }
        // Flipping the flag after the check means the scale is written only on alternate frames.
        update_frame = !update_frame;
    }

    public virtual void Main()
    {
    }
}
