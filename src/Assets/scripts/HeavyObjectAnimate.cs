/*
 * Makes the heavy object visible, and tags it Destroyer, only on frames where it moves down, or
 * left when side_ways is set. coming_back reverses this to the opposite direction. The texture
 * loops through runningframes on global time.
 */
using UnityEngine;

public class HeavyObjectAnimate : MonoBehaviour {
	
	public Texture2D[] runningframes;
	public float framesPerSecond = 8.0f;
	
	public bool coming_back = false;
	
	public bool side_ways = false;
	
	private Vector3 last_position;
	
	private float start_time;
	
	// Use this for initialization
	public void Start () {
		start_time = Time.time;
		renderer.enabled = false;
		last_position = transform.position;
		if (coming_back)
			renderer.material.mainTextureScale = new Vector2(-1.0f, 1.0f);
	}
	
	// Update is called once per frame
	public void Update () {
		if (side_ways) {
			// The comparison uses the previous frame's position, stored later in Update. A frame
			// with no movement counts as hidden.
			if (last_position.x > transform.position.x)
				renderer.enabled = true;
			else
				renderer.enabled = false;
		} else {
			if (last_position.y > transform.position.y)
				renderer.enabled = true;
			else
				renderer.enabled = false;
		}
		// With coming_back the object shows while moving up or right, and Start mirrors its
		// texture to match.
		if (coming_back)
			renderer.enabled = !renderer.enabled;
		
		if (renderer.enabled)
			tag = "Destroyer";
		else
			tag = "Untagged";
		
		int frameIndex = (int)(Time.time * framesPerSecond);
	    frameIndex = frameIndex % runningframes.Length;
		last_position = transform.position;
		renderer.material.mainTexture = runningframes[frameIndex];
	}
}
