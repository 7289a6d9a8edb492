/*
 * Moves any collider tagged "Collecter" that enters the trigger to exit_target's position. It then
 * plays the "sounds/teleport" clip, loaded in Start, at the world origin.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {
	
	public GameObject exit_target;
	AudioClip tele_soundfx;
	
	// Use this for initialization
	void Start () {
		tele_soundfx =(AudioClip) Resources.Load("sounds/teleport");
	}

	
	void OnTriggerEnter(Collider other)
		{
		if(other.tag=="Collecter")
			{
			Vector3 pos = exit_target.transform.position;
			other.transform.position=pos;
			 AudioSource.PlayClipAtPoint(tele_soundfx, new Vector3(0, 0, 0));
			}
		}
}
