/*
 * Moves the object along one axis between min and max, keeping the other two coordinates from its
 * start position. While any key is held it slides toward min; otherwise it returns toward max.
 */
using UnityEngine;

public class ElevatorBlock : MonoBehaviour {
	
	public float max = 16.0f;
	public float min = 12.0f;
	public float current = 16.0f;
	public float movement_speed = 2.0f;
	public bool side_ways = false;
	private Vector3 start_position;
	
	// Use this for initialization
	public void Start () {
		start_position = transform.position;
	}

	public void Update () {
		// The bound is checked before stepping, so current can pass min or max by up to one
		// frame's step.
		if (Input.anyKey) {
			if (current > min)
				current -= movement_speed * Time.deltaTime;
		} else {
			if (current < max)
				current += movement_speed * Time.deltaTime;
				
		}
		
		if (side_ways)
			transform.position = new Vector3 (current, start_position.y, start_position.z);
		else
			transform.position = new Vector3 (start_position.x, current, start_position.z);
	}
}
