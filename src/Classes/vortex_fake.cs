/*
 * Animates the object each frame: it turns steadily about its x axis while its x and z scale swing
 * with the cosine of elapsed time.
 */
using System;
using UnityEngine;

[Serializable]
public class vortex_fake : MonoBehaviour
{
    public float rotate_speed = 20f;

    public float scale_factor = 0.05f;

    public Color colorStart = Color.red;

    public Color colorEnd = Color.blue;

    public float duration = 1f;

    private float current_rot;

    public virtual void Update()
    {
        // With scale_factor 0.05, the x and z scale swing between 0.95 and 1.05 while y stays 1.
        transform.localScale = (Vector3.one + new Vector3(scale_factor * Mathf.Cos(Time.time), 0f, scale_factor * Mathf.Cos(Time.time)));
        // Scaled by deltaTime, so with rotate_speed 20 the angle drops about 20 degrees per second
        // regardless of frame rate.
        current_rot -= rotate_speed * Time.deltaTime;
        transform.eulerAngles = new Vector3(current_rot, -90f, 90f);
    }

    public virtual void Main()
    {
    }
}
