/*
 * Shows on_tex while gravity points up and off_tex while it points down. The gravity check runs
 * only on every other frame, as check_turn toggles.
 */
using UnityEngine;
 
public class GravityTextureSwap : MonoBehaviour {
	
	public Texture2D on_tex;
	public Texture2D off_tex;
	
	/// <summary>
	/// is_on starts false, so no texture is set until gravity first points up.
	/// </summary>
	private bool is_on;
	private bool check_turn = false;
	
	// Update is called once per frame
	public void Update () {
		if (check_turn) {
			if (!is_on) {
				if (Physics.gravity.y > 0) {
					renderer.material.mainTexture = on_tex;
					is_on = true;
				}
			}
			if (is_on) {
				if (Physics.gravity.y < 0) {
					renderer.material.mainTexture = off_tex;
					is_on = false;
				}
			}
		}
		check_turn = !check_turn;
	}
}
