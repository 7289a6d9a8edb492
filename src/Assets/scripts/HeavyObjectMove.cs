/*
 * Offsets the object from its start position by current_delta along y, or along x when left_right
 * is set, subtracting when go_down is set. In automatic mode current_delta oscillates between 0
 * and move_distance. Otherwise it grows while any key is held and shrinks when released.
 */
using UnityEngine;

public class HeavyObjectMove : MonoBehaviour {
	public bool go_down = true;
	public float move_distance = 15.0f;
	private Vector3 starting_point;
	public float movement_speed = 1.1f;
	private float current_delta = 0.0f;
	private Vector3 delta_vector;
	
	public bool automatic = false;
	private bool auto_state_up = true;
	
	public bool left_right = false;
	
	// Use this for initialization
	public void Start () {
		starting_point = transform.position;
	}
	
	public void Update () {
		if (automatic) {
			if (auto_state_up)
				current_delta += movement_speed * Time.deltaTime;
			else
				current_delta -= movement_speed * Time.deltaTime;
			// Direction flips only after a bound is passed, so current_delta can go past 0 or
			// move_distance by one frame's step.
			if (current_delta > move_distance)
				auto_state_up = false;
			if (current_delta < 0)
				auto_state_up = true;
		} else {
			// Bounds are checked before stepping, so manual mode can also overshoot by one step.
			if (Input.anyKey) {
				if (current_delta < move_distance)
					current_delta += movement_speed * Time.deltaTime;
			} else {
				if (current_delta > 0)
					current_delta -= movement_speed * Time.deltaTime;
			}
		}
		delta_vector = new Vector3(0, current_delta, 0);
		
		if (left_right) {
			delta_vector = new Vector3(current_delta, 0, 0);
			// For example, with a start x of 10, current_delta of 3 and go_down set, the object
			// sits at x 7.
			if (go_down)
				transform.position = starting_point - delta_vector;
			else
				transform.position = starting_point + delta_vector;
		} else {
			delta_vector = new Vector3(0, current_delta, 0);
			if (go_down)
				transform.position = starting_point - delta_vector;
			else
				transform.position = starting_point + delta_vector;
		}
	}
}
