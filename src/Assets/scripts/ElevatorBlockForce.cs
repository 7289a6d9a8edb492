/*
 * Moves the object's rigidbody up and down in the physics step. current_place is a bounded counter
 * between min_place and max_place that only decides when go_up reverses. The actual displacement
 * is a fixed movement_speed per second along y.
 */
using UnityEngine;

public class ElevatorBlockForce : MonoBehaviour {
	
	private float max_place = 15.0f;
	private float min_place = 6.0f;
	public float current = 16.0f;
	public float movement_speed = 2.0f;
	private Vector3 start_position;
	public float current_place = 14.4f;
	public bool go_up = true;
	
	// Use this for initialization
	public void Start () {
		start_position = transform.position;
	}
	
	public void FixedUpdate () {
		if (go_up) {
			if (current_place < max_place) {
				current_place += movement_speed * Time.deltaTime;
				if (current_place > max_place)
					go_up = false;
			}
		} else {
			if (current_place > min_place) {
				current_place -= movement_speed * Time.deltaTime;
				if (current_place <= min_place)
					go_up = true;
			}
		}
		
		// The step taken does not depend on current_place. With the defaults, climbing from 6 to
		// 15 takes 4.5 s, so the body rises 9 units before turning.
		Vector3 movement = new Vector3(0, 0, 0);
		if (go_up) {
			movement = new Vector3(0, movement_speed, 0);
		} else {
			movement = new Vector3(0, -movement_speed, 0);
		}
		rigidbody.MovePosition(rigidbody.position + movement * Time.deltaTime);
	}
}
