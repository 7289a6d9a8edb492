/*
 * Loops the magnet's frames and shows it when the key state matches its default. A default_on
 * magnet hides while any key is held, and any other magnet shows only then.
 */
using UnityEngine;

public class MagnetAnimate : MonoBehaviour {
	
	public Texture2D[] frames;
	public float framesPerSecond = 8.0f;
	
	public bool default_on = true;
	
	// Use this for initialization
	public void Start () {
		if (default_on == false)
			renderer.enabled = false;
	}
	
	// Update is called once per frame
	public void Update () {
		// Below a time scale of 1, both visibility and animation freeze, for example while the
		// game is paused or slowed.
		if (Time.timeScale >= 1.0f) {
			if (Input.anyKey) {
				if (default_on)
					renderer.enabled = false;
				else
					renderer.enabled = true;
			} else {
				if (default_on)
					renderer.enabled = true;
				else
					renderer.enabled = false;
			}
			int frameIndex = (int)(Time.time * framesPerSecond);
		    frameIndex = frameIndex % frames.Length;
			renderer.material.mainTexture = frames[frameIndex];
		}
	}
}
