/*
 * Scrolls the material's texture horizontally by flow_speed texture widths per second.
 */
using UnityEngine;

public class LavaAnimate : MonoBehaviour {
	
	public float flow_speed = 0.01f;
	
	public void Update () {
		float offset = Time.time * flow_speed;
		renderer.material.mainTextureOffset = new Vector2(offset, 0);
	}
}
