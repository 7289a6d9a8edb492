/*
 * Cycles the renderer's main texture through frames at framesPerSecond. Objects named as clones of
 * the two smoke prefabs count time from their own Start and destroy themselves on the last frame;
 * other objects loop forever.
 */
using UnityEngine;


public class SmokeAnimate : MonoBehaviour 
{

	public Texture2D[] frames;
	public float framesPerSecond = 8f;
	
	// Animate the texture
	float start_time;
	void Start()
	{
		start_time=Time.time;	
	}
	
	
	void Update () 
	{
		int index = (int)(Time.time * framesPerSecond);
		if(this.gameObject.name=="Smoke(Clone)"||this.gameObject.name=="PrefabSmokeDarker(Clone)")
			{
			// Counting from start_time makes each clone begin at frame 0. For example, at 8 fps
			// with 4 frames, a clone reaches the last frame after 0.375 s.
			index = (int)((Time.time-start_time) * framesPerSecond);
		}
		index = index % frames.Length;
		this.renderer.material.mainTexture = frames[index];
		
		
		
		//i want this smoke to end (destroy itself)
		if(index+1==frames.Length)
		{
		if(this.gameObject.name=="Smoke(Clone)"||this.gameObject.name=="PrefabSmokeDarker(Clone)")
			Destroy(this.gameObject);
		}
		
	}
}
