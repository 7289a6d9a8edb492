/*
 * Scrolls the material's texture offset vertically at flow_speed, with a small sine-driven
 * sideways sway.
 */
using UnityEngine;

public class SnowAnimate : MonoBehaviour 
{
	public float flow_speed = 0.01f;
	
	void Update()
	{	
		
		float offset=Time.time*flow_speed;
		float sway=Mathf.Sin(Time.time+offset)*0.002f;
		this.renderer.material.mainTextureOffset= new Vector2(sway,offset);
	}
	
}
