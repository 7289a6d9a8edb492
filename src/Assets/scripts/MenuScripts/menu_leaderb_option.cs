using UnityEngine;

[System.Serializable]
public class menu_leaderb_option : MonoBehaviour
{
	
	/// <summary>
	/// Unlike the other options, this button shows only while its x is left of hide_point.
	/// </summary>
	public float hide_point = 21f;
	
	// Sound
	private AudioClip click_fx;
	
	// Audio init game object
	private GameObject audio_init;
	
	// Textures when button is pressed or not
	public Texture2D basic_tex;
	public Texture2D pushed_tex;
	
	// Touch controls
	private bool touched_down = false;
		
	
	public virtual void OnMouseUp()
	{
		AudioSource.PlayClipAtPoint(click_fx, new Vector3(0f, 0f, 0f));
		// Needs the Audio_init object, which is looked up only once in Start.
		audio_init.SendMessage("ViewOurLeaderBoard");
	}
	
	public virtual void OnTouchHold(){
			touched_down = true;
		}
	
	
	public virtual void OnMouseDown()
	{
		Debug.Log("Leaderboard touched");
	}
	
	// Use this for initialization
	public virtual void Start () 
	{
		click_fx = Resources.Load("sounds/menu_click") as AudioClip;
		
		// Starts hidden, and Update decides visibility from x each frame.
		renderer.enabled = false;
		
		audio_init = GameObject.Find("Audio_init");
		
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
