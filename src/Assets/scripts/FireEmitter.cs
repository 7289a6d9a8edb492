/*
 * Spawns a copy of fire_object at once and then every spawnTime seconds. Each copy is placed
 * pos_change units up and 0.2 left of the emitter, with a fixed rotation.
 */
using UnityEngine;

public class FireEmitter : MonoBehaviour {
	
	public float spawnTime = 1.0f;
	public float pos_change = 2.0f;
	public GameObject fire_object;
	
	private Quaternion d_rotation = Quaternion.identity;
	
	private float next_fire;
	
	// Use this for initialization
	public void Start () {
		// Starting next_fire at the current time lets the first spawn happen as soon as Time.time
		// passes it.
		next_fire = Time.time;
		d_rotation.eulerAngles = new Vector3(90, -90, 90);
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (Time.time > next_fire) {
			next_fire = Time.time + spawnTime;
			
			Instantiate(fire_object, transform.position + new Vector3(-0.2f, pos_change, 0.0f), d_rotation);
		}
	}
}
