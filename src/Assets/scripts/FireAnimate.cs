/*
 * Cycles the material's texture through frames at framesPerSecond. Objects named as PrefabFire
 * clones count from their own start time and destroy themselves when they reach the last frame.
 */
using UnityEngine;

public class FireAnimate : MonoBehaviour {
	
	public Texture2D[] frames;
	public float framesPerSecond = 8.0f;
	
	private float start_time;
	
	// Use this for initialization
	public void Start () {
		start_time = Time.time;
	}
	
	public void Update () {
		int frameIndex = (int)(Time.time * framesPerSecond);
		if (name == "PrefabFire(Clone)")
		{
			// Counting from start_time makes a clone begin at frame 0 and play the sequence
			// through once.
			frameIndex = (int)((Time.time - start_time) * framesPerSecond);
		}
	    frameIndex = frameIndex % frames.Length;
		renderer.material.mainTexture = frames[frameIndex];
		
		if (frameIndex + 1 == frames.Length && name == "PrefabFire(Clone)")
			Destroy(gameObject);
	}
}
