/*
 * While z is below 4, ping-pongs the color between colorStart and colorEnd over duration seconds.
 * It also pulses the x and z scale by scale_factor if change_size is set, and spins the object
 * about x. From z 4 onward it only shrinks.
 */
using UnityEngine;

public class Vortex_rotate : MonoBehaviour {
	
	public float rotate_speed = 20;
	public float scale_factor=0.05f;
	float current_rot=0;
	public Color colorStart =Color.red;
	public Color colorEnd= Color.blue;
	public float duration = 1f;
	Vector3 orig_position;
	public bool change_size = true;
	
	void Start () {
	
	orig_position=this.transform.position;	
		
	}

	
	void Update () 
		{
		if(this.transform.position.z<4f)
			{
			float lerp = Mathf.PingPong(Time.time, duration) / duration;
			this.renderer.material.color = Color.Lerp(colorStart, colorEnd,lerp );
			
			if(change_size)
				this.transform.localScale=Vector3.one+new Vector3(scale_factor*Mathf.Cos(Time.time),0,scale_factor*Mathf.Cos(Time.time));
			current_rot-=rotate_speed*Time.deltaTime;
			this.transform.eulerAngles=new Vector3(current_rot,-90,90);
			}
		else
			{
				// Each frame closes 5% of the remaining gap, so the scale approaches 0.1 gradually
				// without landing on it exactly.
				this.transform.localScale=Vector3.Lerp(this.transform.localScale,new Vector3(0.1f,0.1f,0.1f),0.05f);
			}
		}
}
