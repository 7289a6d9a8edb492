/*
 * Spins the blade about its X axis while pinning the other two Euler angles. It plays a saw sound
 * when a collider tagged "Collecter" enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class RollingBlade : MonoBehaviour
{
public float rotate_speed = 20;
private float current_rot ;

	
	// Use this for initialization
	private AudioClip saw_fx;
	
	public void Start () {
		saw_fx = Resources.Load("sounds/saw") as AudioClip;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		current_rot-= rotate_speed * Time.deltaTime;
		transform.eulerAngles = new Vector3(current_rot,-90,90);

		
	}
	 public void OnTriggerEnter(Collider other) 
                {   //collide sound
                   // The clip loaded in Start plays at the world origin, not at the blade's
                   // position.
                   if (other.tag == "Collecter")
                AudioSource.PlayClipAtPoint(saw_fx, new Vector3(0,0,0)); 
                }
}
