/*
 * Sways the background texture sideways each frame by a sine of time.
 */
using System;
using UnityEngine;

[Serializable]
public class CaveBgAnimate : MonoBehaviour
{
    public float flow_speed;

    public CaveBgAnimate()
    {
        flow_speed = 0.01f;
    }

    public virtual void Update()
    {
        // The offset stays within ±0.002 of the texture width and repeats every 2π seconds.
        float display = Mathf.Sin(Time.time) * 0.002f;
        renderer.material.mainTextureOffset = new Vector2(display, 0);
    }

    public virtual void Main()
    {
    }
}
