/*
 * Loops the fish's texture frames and mirrors the texture so the fish faces target_bait. Each
 * frame it eases x toward the bait's x while bobbing y sinusoidally around its start height, with
 * z held at 0.
 */
using UnityEngine;

public class FishAnimate : MonoBehaviour {
	
	public Texture2D[] frames;
	public float framesPerSecond = 8.0f;
	
	public float hoovering_dist = 2.0f;
	public float hoovering_speed = 0.2f;
	
	public GameObject target_bait;
		
	Vector2 offset;
	
	Vector3 original_position;
	
	// Use this for initialization
	public void Start () {
		original_position = transform.position;
	}
	
	public void Update () {
		int frameIndex = (int)(Time.time * framesPerSecond);
	    frameIndex = frameIndex % frames.Length;
		renderer.material.mainTexture = frames[frameIndex];
		
		// A texture scale of -1 on x flips the image horizontally.
		if (transform.position.x < target_bait.transform.position.x)
			offset = new Vector2(-1.0f, 1.0f);
		else
			offset = new Vector2(1.0f, 1.0f);
		
		renderer.material.mainTextureScale = offset;		
		
		// The lerp weight swings between 0.2 and 0.6 with |sin(time)|, so the approach toward the
		// bait pulses rather than moving steadily.
		transform.position = new Vector3(Mathf.Lerp(transform.position.x, target_bait.transform.position.x, 0.2f + 0.4f*Mathf.Abs(Mathf.Sin(Time.time))), original_position.y + hoovering_dist * Mathf.Sin(hoovering_speed * Time.time), 0);
	}
}
