/*
 * Ping-pongs the material color between chosen_color1 and chosen_color2, taking duration seconds
 * each way.
 */
using UnityEngine;

public class color_pulsate : MonoBehaviour {
	
	public Color chosen_color1;
	public Color chosen_color2;
	public float duration = 1f;

	void Update () 
		{
			float lerp= Mathf.PingPong(Time.time, duration) / duration;
			this.transform.renderer.material.color = Color.Lerp(chosen_color1, chosen_color2,lerp );
		}
	
	
}
