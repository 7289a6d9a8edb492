/*
 * Spawns one randomly chosen prefab from herrings in Start, then again every spawnTime plus up to
 * 2 random seconds. Each fish appears either at the emitter's x or 60 units left of it, 4 below to
 * 12 above it in y, and 9 units along z.
 */
using UnityEngine;

public class HerringEmitter : MonoBehaviour {
	
	public float spawnTime = 15.0f;
	public float pos_change = 0.0f;
	public GameObject[] herrings;

	private Quaternion d_rotation = Quaternion.identity;
	
	private float side_swap = 60.0f;
	
	private float next_fire;
	
	// Use this for initialization
	public void Start () {
		next_fire = Time.time + spawnTime + 2*Random.value;
		d_rotation.eulerAngles = new Vector3(90, -90, 90);
		// side_swap already starts at 60, so each side has an even chance on the first spawn.
		if (Random.value < 0.5f)
			side_swap = 0.0f;
		// Random.Range with ints excludes the upper bound, so the index stays inside the array.
		// herrings must not be empty.
		Instantiate(herrings[Random.Range(0, herrings.Length)], transform.position + new Vector3(0 - side_swap, Random.value*16-4, 9), d_rotation);

	}
	
	// Update is called once per frame
	public void Update () {
		
		if (Time.time > next_fire) {
			next_fire = Time.time + spawnTime + 2*Random.value;
			
			if (Random.value < 0.5f)
				side_swap = 0.0f;
			else
				side_swap = 60.0f;
			
			Instantiate(herrings[Random.Range(0, herrings.Length)], transform.position + new Vector3(0 - side_swap, Random.value*16-4, 9), d_rotation);
		}
	}
}
