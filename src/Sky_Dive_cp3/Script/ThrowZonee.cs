/*
 * On each physics step that a "Collecter"-tagged body stays in the trigger, pushes it with
 * direction_vector scaled by throw_power.
 */
using UnityEngine;

public class ThrowZonee : MonoBehaviour {		
	
	public float throw_power=20;
	public Vector3 direction_vector;
	

	void Update () {
	
	}
	
	
	void OnTriggerStay(Collider other)
		{
		if(other.tag=="Collecter")	
			{
			other.rigidbody.AddForce(direction_vector*throw_power);
			}
		}	
}
