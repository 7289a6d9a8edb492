using UnityEngine;

[System.Serializable]
public class menu_info_option : MonoBehaviour
{
	public float hide_point = -22f;
	
	
	// Textures when button is pressed or not
	public Texture2D basic_tex;
	public Texture2D pushed_tex;

	// Touch controls
	private bool touched_down = false;
	
	//Sound
	private AudioClip click_fx;
	
	// Use this for initialization
	public virtual void Start () 
	{
		click_fx = Resources.Load("sounds/menu_click") as AudioClip;
		// The button stays hidden until Update finds it at or right of hide_point.
		renderer.enabled = false;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// check if hidden or not?
		if (transform.position.x < hide_point) renderer.enabled = false;
		else renderer.enabled = true;
		
		// change texture on touch and release
		if (touched_down) renderer.material.mainTexture = pushed_tex;
		else renderer.material.mainTexture = basic_tex;
		
		// reset controling
		touched_down = false;
	}
	
	public virtual void OnMouseUp()
	{	
		AudioSource.PlayClipAtPoint(click_fx, new Vector3(0f, 0f, 0f));
		// Loads the scene by name, so a scene named credits must be in the build.
		Application.LoadLevel("credits");
	}
	
	/// <summary>
	/// Must be called every frame the hold lasts, since Update clears the flag.
	/// </summary>
	public virtual void OnTouchHold(){
			touched_down = true;
		}
		
	public virtual void OnMouseDown(){
	}
}
