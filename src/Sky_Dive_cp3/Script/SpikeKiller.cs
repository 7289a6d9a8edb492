/*
 * When a collider tagged "Collecter" enters the trigger, spawns death_blob near it at a fixed
 * rotation, shifted vertically by death_pos_change.
 */
using UnityEngine;

public class SpikeKiller : MonoBehaviour
{
	public GameObject death_blob;
	public float death_pos_change=-2f;
	void OnTriggerEnter(Collider other)
		{
		 if(other.tag=="Collecter")
			{
			Quaternion dir=Quaternion.identity;
			dir.eulerAngles=new Vector3(90,-90,90);
			Instantiate(death_blob, other.transform.position+new Vector3(0,death_pos_change,0.2f), dir);
			}
		}
}
