/*
 * Spawns a copy of fallingstar_object every spawnTime plus up to one extra random second. Each
 * copy is placed up to 20 units left or right of the emitter and offset by pos_change along z,
 * with a fixed rotation.
 */
using UnityEngine;

public class FallingStarEmitter : MonoBehaviour {
	
	public float spawnTime = 5.0f;
	public float pos_change = 0.0f;
	public GameObject fallingstar_object;
	
	private Quaternion d_rotation = Quaternion.identity;
	
	private float next_fire;
	
	// Use this for initialization
	public void Start () {
		next_fire = Time.time + spawnTime + Random.value;
		d_rotation.eulerAngles = new Vector3(0, 90, 270);
	}
	
	// Update is called once per frame
	public void Update () {
		
		if (Time.time > next_fire) {
			next_fire = Time.time + spawnTime + Random.value;
			
			Instantiate(fallingstar_object, transform.position + new Vector3(20.0f - Random.Range(0.0f, 40.0f), 0.0f, pos_change), d_rotation);
		}
	}
}
