/*
 * Scrolls the material's main texture horizontally over time.
 */
using System;
using UnityEngine;

[Serializable]
public class Cloud_animation : MonoBehaviour
{
    public float scrollSpeed;

    public Cloud_animation()
    {
        scrollSpeed = 0.01f;
    }

    public virtual void Update()
    {
        // The offset grows with Time.time; at 0.01, one full texture width passes every 100
        // seconds.
        float offset = Time.time * scrollSpeed;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }

    public virtual void Main()
    {
    }
}
