/*
 * Bobs the object vertically around its start position by hoovering_dist times the sine of
 * hoovering_speed times (phase_dist + time). phase_dist acts as a time offset that puts several
 * objects out of step.
 */
using UnityEngine;

public class Hoovering : MonoBehaviour {
	
	public float hoovering_dist = 2.0f;
	public float hoovering_speed = 0.2f;
	
	public float phase_dist;
	
	private Vector3 original_position;
	
	// Use this for initialization
	public void Start () {
		original_position = transform.position;
	}
	
	public void Update () {
		transform.position = original_position + new Vector3(0, hoovering_dist * Mathf.Sin(hoovering_speed * (phase_dist + Time.time)), 0);
	}
}
