/*
 * Loops the main texture through frames at framesPerSecond, indexed from absolute game time so
 * every copy stays in step.
 */
using UnityEngine;

public class WindAnimate : MonoBehaviour {
	
	public Texture2D[] frames;
	public float framesPerSecond = 8f;
	
	// Animate the texture
	void Update () {
		int index = (int)(Time.time * framesPerSecond);
		index = index % frames.Length;
		this.renderer.material.mainTexture = frames[index];
	
	}
}
