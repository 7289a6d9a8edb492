/*
 * Moves the object each frame along a velocity fixed in Start: downward at a randomized speed plus
 * a random sideways drift. It destroys itself once y drops below -40.
 */
using UnityEngine;

public class FallingStar : MonoBehaviour {
	
	public float movement_speed = 1.5f;
	public float movement_speed_random_factor = 0.5f;
	
	private Vector3 start_position;
	private int randomed_value;
	Vector3 mov_vector;
	
	// Use this for initialization
	public void Start () {
		start_position = transform.position;
		movement_speed += movement_speed_random_factor * Random.value;
		// The x drift lies in [-0.75, 0.75). The vector is subtracted in Update, so a positive y
		// component makes the object fall.
		mov_vector = new Vector3(1.5f*(Random.value-0.5f), movement_speed, 0);
	}
	
	public void Update () {
		transform.position = transform.position - Time.deltaTime*mov_vector;
		
		
		if (transform.position.y < -40.0f)
			Destroy(gameObject);		
	}
}
