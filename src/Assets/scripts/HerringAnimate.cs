/*
 * Swims a fish sprite in a straight line with randomized speed and vertical drift while looping
 * its frames. It destroys itself lifetime seconds after Start.
 */
using UnityEngine;

public class HerringAnimate : MonoBehaviour {
	
	public Texture2D[] frames;
	public float framesPerSecond = 5.0f;
	public float swim_speed = 2.0f;
	public bool swim_to_left = true;
	
	private Vector3 start_pos;
	
	private float deadtime;
	private Vector3 mov_vec;
	
	private float lifetime = 24.0f;
	
	private float up_or_down;
	
	// Use this for initialization
	public void Start () {
		start_pos = transform.position;
		deadtime = Time.time + lifetime;
		// Speed gains up to 0.5 extra. Vertical drift is a fixed rate in [-1.5, 1.5) units per
		// second, up or down.
		swim_speed += Random.value/2.0f;
		up_or_down = 3*(Random.value - 0.5f);
		
		// A fish starting at negative x swims right, and its texture is mirrored to face that way.
		if (transform.position.x < 0)
			swim_to_left = false;
		if (!swim_to_left)
			renderer.material.mainTextureScale = new Vector2(-1.0f, 1.0f);
	}
	
	// Update is called once per frame
	public void Update () {
		int frameIndex = (int)(Time.time * framesPerSecond);
	    frameIndex = frameIndex % frames.Length;
		renderer.material.mainTexture = frames[frameIndex];
		
		if (swim_to_left)
			mov_vec = new Vector3(-Time.deltaTime*swim_speed, Time.deltaTime*up_or_down, 0);
		else
			mov_vec = new Vector3(Time.deltaTime*swim_speed, Time.deltaTime*up_or_down, 0);
		transform.position = transform.position + mov_vec;
		
		// With the 24 s lifetime and the default speed of 2 to 2.5, a fish travels about 48 to 60
		// units before it is removed.
		if (deadtime < Time.time)
			Destroy(gameObject);
	}
}
