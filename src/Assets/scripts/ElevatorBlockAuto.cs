/*
 * Moves the object up and down between min_level and max_level at movement_speed units per second,
 * reversing at each end. Its x and z stay at the values read in Start.
 */
using UnityEngine;

public class ElevatorBlockAuto : MonoBehaviour {
	
	public float current_level = -14.0f;
	public float min_level = -14.0f;
	public float max_level = 14.0f;
	public float movement_speed = 2.0f;
	public bool go_up = true;
	private float xlocation;
	private float zlocation;
	
	// Use this for initialization
	public void Start () {
		xlocation = transform.position.x;
		zlocation = transform.position.z;
	}
	
	// Update is called once per frame
	public void Update () {
		if (go_up) {
			if (current_level < max_level) {
				current_level += movement_speed * Time.deltaTime;
				// Direction flips only after current_level has passed max_level, so it can end up
				// to one step above it before it descends.
				if (current_level > max_level)
					go_up = false;
			}
		} else {
			if (current_level > min_level) {
				current_level -= movement_speed * Time.deltaTime;
				if (current_level <= min_level)
					go_up = true;
			}
		}
		transform.position = new Vector3(xlocation, current_level, zlocation);
	}
}
