/*
 * Loops the main texture through frames using absolute game time. It also spins the object about
 * its x axis at rotate_speed degrees per second, with y and z held at -90 and 90.
 */
using UnityEngine;


public class TeleportAnimate : MonoBehaviour 
{

	public Texture2D[] frames;
	public float framesPerSecond = 5f;
	public float rotate_speed = 20;
	float current_rot=0;
	
	// Animate the texture
	void Update () 
	{
		int index = (int)(Time.time * framesPerSecond);
		index = index % frames.Length;
		this.renderer.material.mainTexture = frames[index];
	
		current_rot-=rotate_speed*Time.deltaTime;
		this.transform.eulerAngles=new Vector3(current_rot,-90,90);
	}
}
