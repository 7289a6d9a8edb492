/*
 * Animates a flame whose size follows key input when always_on is false. Holding any key shrinks
 * it if default_on is set and grows it otherwise, and releasing the key does the reverse. The size
 * drives the uniform scale, the tag and an offset from the start position.
 */
using UnityEngine;

public class FireChange : MonoBehaviour {
	
	public bool always_on = true;
	
	public bool default_on = true;
	public float flame_change_speed = 2.0f;
	
	public float flame_max_size = 1.0f;
	public float flame_min_size = 0.1f;
	
	public float non_deadly_size = 0.3f;
	
	public Vector3 turn_off_movement;
	
	private bool flaming = true;
	private float current_flame = 1.0f;
	private Vector3 start_position;
	
	// Use this for initialization
	public void Start () {
		if (default_on == false)
			current_flame = 0.0f;
		
		start_position = transform.position;
	}
	
	// Update is called once per frame
	public void Update () {
		if (always_on == false) {
			if (default_on) {
				if (Input.anyKey)
					turnOff();
				else
					turnOn();
			} else {
				if (Input.anyKey)
					turnOn();
				else
					turnOff();
			}
			
			// Clamping absorbs the one-step overshoot from turnOn and turnOff, which check the
			// bound only before stepping.
			current_flame = Mathf.Clamp(current_flame, flame_min_size, flame_max_size);
			transform.localScale = new Vector3(current_flame, current_flame, current_flame);
			
			// Below non_deadly_size the flame loses the Destroyer tag and becomes harmless.
			if (current_flame < non_deadly_size)
				tag = "Untagged";
			else
				tag = "Destroyer";
	
			// At full size the offset is zero. With max 1.0 and current 0.1, the flame sits 0.9
			// times turn_off_movement away from its start.
			transform.position = (start_position + (flame_max_size - current_flame) * turn_off_movement);
		}
	}
	
	public void turnOn() {
		if (current_flame < flame_max_size) {
			current_flame += flame_change_speed * Time.deltaTime;
		}
	}
	
	public void turnOff() {
		if (current_flame > flame_min_size) {
			current_flame -= flame_change_speed * Time.deltaTime;
		}
	}
}
