/*
 * Plays ani_frames once, from spawn time, at framesPerSecond, then destroys the object when the
 * last frame is reached. The clone named "PrefabDeadBlobBlack(Clone)" is tinted black.
 */
using System;
using UnityEngine;

[Serializable]
public class DeathBlobAnimation : MonoBehaviour
{
    public Texture2D[] ani_frames;

    public float framesPerSecond;

    private float start_time;

    public DeathBlobAnimation()
    {
        framesPerSecond = 4f;
    }

    public virtual void Start()
    {
        start_time = Time.time;
        if (name == "PrefabDeadBlobBlack(Clone)")
        {
            renderer.material.color = Color.black;
        }
    }

    public virtual void Update()
    {
        // Counting from start_time makes every instance begin at frame 0.
        int index = (int)((Time.time - start_time) * framesPerSecond);
        index %= ani_frames.Length;
        renderer.material.mainTexture = ani_frames[index];
        // The object is removed as soon as the last frame is selected; 5 frames at 4 fps last 1
        // second.
        if (index + 1 == ani_frames.Length)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
