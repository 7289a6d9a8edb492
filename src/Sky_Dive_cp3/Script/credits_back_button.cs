/*
 * On release or Escape, plays a click and loads "main_menu". The button shows pushed_tex while
 * OnTouchHold messages keep arriving.
 */
using UnityEngine;

public class credits_back_button : MonoBehaviour {

	
	AudioClip click_fx;
	public Texture2D basic_tex;
	public Texture2D pushed_tex;
	
	bool touched_down = false;
	// Use this for initialization
	void Start () 
		{
		click_fx=Resources.Load("sounds/menu_click") as AudioClip;
		}
	
	// Update is called once per frame
	void Update () 
		{
		if(touched_down)
			this.renderer.material.mainTexture = pushed_tex;
		else
			this.renderer.material.mainTexture = basic_tex;
		
		// The flag is reset every frame, so pushed_tex stays only while OnTouchHold keeps setting
		// it again.
		touched_down = false;
		
		if(Input.GetKeyDown(KeyCode.Escape))
			OnMouseUp();
		}
	
	public void OnMouseDown()
		{
		
		}
	
	public void OnMouseUp()
		{
		AudioSource.PlayClipAtPoint(click_fx, new Vector3(0, 0, 0));
		Application.LoadLevel("main_menu");
		}
	
	public void OnTouchHold()
		{
		touched_down = true;
		}
	
	

}
