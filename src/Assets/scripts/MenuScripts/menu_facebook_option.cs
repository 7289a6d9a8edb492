using UnityEngine;

[System.Serializable]
public class menu_facebook_option : MonoBehaviour
{
	
	public float hide_point = 21f;
	
	// Textures when button is pressed or not
	public Texture2D basic_tex;
	public Texture2D pushed_tex;

	// Touch controls
	private bool touched_down = false;

	
	public virtual void OnMouseDown()
	{
		Debug.Log("Facebook touched");
	}
	
	public virtual void OnMouseUp()
	{
	}
	
	public virtual void OnTouchHold()
	{
			// This is set each frame the hold lasts. Update shows pushed_tex and then clears the
			// flag, so basic_tex returns on the first frame without a hold.
			touched_down = true;
		}
	
	// Use this for initialization
	public virtual void Start () 
	{
		// The button stays hidden until x drops below hide_point.
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// check if hidden or not?
		if (transform.position.x < hide_point) renderer.enabled = true;
		else renderer.enabled = false;
		
		// change texture on touch and release
		if (touched_down) renderer.material.mainTexture = pushed_tex;
		else renderer.material.mainTexture = basic_tex;
		
		// reset controling
		touched_down = false;
	}
}
