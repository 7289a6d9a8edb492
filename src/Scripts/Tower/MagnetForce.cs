/*
 * Pulls nearby rigidbodies toward this object each physics step while magnetising is active.
 * Magnetising is on when no key is held and default_on is set, or when a key is held and it is
 * not. Update shrinks or restores the object's sphere collider depending on Time.timeScale. The
 * collider is fetched in Start, which Unity runs before the first Update.
 */
using UnityEngine;

[System.Serializable]
public class MagnetForce : MonoBehaviour
{
	public float explosion_radius = 25;
	public float magnet_power = 100;
	public bool default_on = true;
	private float normal_rad = 0.5f;
	private float small_rad = 0.01f;
	
	private bool isnormal = true;
	private SphereCollider sphereCollider;
	
	public void  Start ()
	{
		sphereCollider = gameObject.GetComponent<SphereCollider>();
	}
	
	public void downSizeCollider ()
	{
		sphereCollider.radius = small_rad;
		isnormal = false;
	}
	
	public void normalizeCollider ()
	{
		sphereCollider.radius = normal_rad;
		isnormal = true;
	}
	
	public void magnetize ()
	{
		Vector3 center = transform.position;
		Collider[] hitColliders = Physics.OverlapSphere(center, explosion_radius);
		foreach (var hitCollider in hitColliders) {
			if (!hitCollider) {
				continue;
			}
			
			// A negative explosion force draws bodies in toward the centre instead of pushing them
			// away. It falls off over explosion_radius, and the 3.0 upward modifier changes the
			// direction of the pull.
			if (hitCollider.rigidbody)
				hitCollider.rigidbody.AddExplosionForce(- magnet_power, center, explosion_radius, 3.0f);
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// At a timeScale of exactly 1, both checks pass in turn, so the collider ends each frame
		// at normal_rad.
		if (Time.timeScale >= 1.0f)
			if (isnormal)
				downSizeCollider ();
		
		if (Time.timeScale <= 1.0f)
			if (!isnormal)
				normalizeCollider ();
		
	}
	
	public void FixedUpdate ()
	{
		if (Input.anyKey) {
			if (!default_on)
				magnetize ();
		} else {
			if (default_on)
				magnetize ();
		}
		
	}
}
