/*
 * Acts as a trigger that inverts global gravity when a collider tagged "Collecter" enters, playing
 * a switch sound. With time_limited set, Update flips gravity back after time_limit seconds. The
 * once flag blocks repeat triggers until gravity returns to the level's normal direction.
 */
using UnityEngine;
 
public class GravitySwap : MonoBehaviour {
	
	public bool time_limited = false;
	public float time_limit = 3.0f;
	
	private bool once = false;
	private bool twice;
	private float time_trigger;
		
	public void OnTriggerEnter (Collider other) {
		if (!once) {
			if (other.tag == "Collecter") {
				// switch_fx is loaded in Start, so the sound depends on Start having run first.
				AudioSource.PlayClipAtPoint(switch_fx, new Vector3(0, 0, 0));
				Physics.gravity = -Physics.gravity;
				once = true;
				if (time_limited) {
					time_trigger = Time.time + time_limit;
					twice = true;
				}
			}
		}
	}
	
	private bool invert = false;
	private AudioClip switch_fx;

	// Use this for initialization
	public void Start () {
		// In this one named level, upward gravity counts as normal for re-arming.
		if (Application.loadedLevelName == "level_mystery_12")
			invert = true;
		
		switch_fx = Resources.Load("sounds/switch") as AudioClip;
	}
	
	// Update is called once per frame
	public void Update () {
		if (time_limited && twice && (Time.time > time_trigger)) {
			Physics.gravity = -Physics.gravity;
			twice = false;
		}
		// Clearing once when gravity is back to normal lets the trigger fire again.
		if (once && !invert)
			if (Physics.gravity.y < 0)
				once = false;
		if (once && invert)
			if (Physics.gravity.y > 0)
				once = false;
	}
}
