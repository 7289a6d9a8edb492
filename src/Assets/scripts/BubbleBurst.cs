/*
 * Plays a flipbook of textures at framesPerSecond. Clones named "PrefabBubbleBurst(Clone)" play
 * once from their own spawn time and then destroy themselves, while other instances loop on global
 * time.
 */
using System;
using UnityEngine;

[Serializable]
public class BubbleBurst : MonoBehaviour
{
    public Texture2D[] frames;

    public float framesPerSecond;

    private float start_time;

    public BubbleBurst()
    {
        framesPerSecond = 8f;
    }

    public virtual void Start()
    {
        start_time = Time.time;
    }

    public virtual void Update()
    {
        int index = (int)(Time.time * framesPerSecond);
        if (name == "PrefabBubbleBurst(Clone)")
        {
            // Clones count from start_time, so each burst begins at its first frame.
            index = (int)((Time.time - start_time) * framesPerSecond);
        }
        index %= frames.Length;
        renderer.material.mainTexture = frames[index];
        // The object is destroyed as soon as the last frame is selected; with 4 frames at 8 fps, a
        // clone lasts 0.375 seconds.
        if (index + 1 == frames.Length && name == "PrefabBubbleBurst(Clone)")
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
