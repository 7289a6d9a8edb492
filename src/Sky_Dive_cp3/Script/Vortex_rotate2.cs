/*
 * Spins the object about its x axis and ping-pongs its white material's alpha between min_alfa and
 * max_alfa over duration seconds. Start rebuilds both colors from the alpha fields, replacing the
 * red and blue initial values.
 */
using UnityEngine;

public class Vortex_rotate2 : MonoBehaviour {

	public float rotate_speed = 20;
	float current_rot=0;
	Color colorStart =Color.red;
	Color colorEnd= Color.blue;
	public float duration = 1f;
	public float min_alfa;
	public float max_alfa=1;
	void Start ()
	{
		colorStart=new Color(1,1,1,min_alfa);
		colorEnd=new Color(1,1,1,max_alfa);
	}
	
	
	void Update () 
		{
		
			float lerp = Mathf.PingPong(Time.time, duration) / duration;
			this.renderer.material.color = Color.Lerp(colorStart, colorEnd,lerp );
			current_rot-=rotate_speed*Time.deltaTime;
			this.transform.eulerAngles=new Vector3(current_rot,-90,90);
		}
}
