/*
 * Fades the material's color and alpha together between 0 and 1, following the absolute sine of
 * time.
 */
using UnityEngine;

public class TwinkleStar : MonoBehaviour 
{
	public float twinkle_speed=0.1f;
	void Update () 
	{
		float alfa=Mathf.Abs(Mathf.Sin(Time.time*twinkle_speed));
		this.renderer.material.color=new Color(alfa,alfa,alfa,alfa);
	}
}
