/*
 * A resume button that shows the pushed texture while a touch is held. On release, or when the
 * Menu key is pressed, it plays a click and sets the game speed to 1.5.
 */
using System;
using UnityEngine;

[Serializable]
public class pause_resume_button : MonoBehaviour
{
	private Vector3 orig_pos;
	private AudioClip click_fx;
	public Texture2D basic_tex;
	public Texture2D pushed_tex;
	private bool touched_down;
	
	public virtual void Start()
	{
		this.orig_pos = this.transform.position;
		this.click_fx = Resources.Load("sounds/menu_click") as AudioClip;
	}
	
	public virtual void Update()
	{
		if (this.touched_down)
		{
			this.renderer.material.mainTexture = this.pushed_tex;
		}
		else
		{
			this.renderer.material.mainTexture = this.basic_tex;
		}
		// The flag is cleared each frame, so the pushed texture needs OnTouchHold on every frame.
		this.touched_down = false;
		// The Menu key is routed through OnMouseUp, so the key and a touch resume the game in the
		// same way.
		if (Input.GetKeyDown(KeyCode.Menu))
		{
			this.OnMouseUp();
		}
	}
	
	public virtual void OnMouseDown()
	{
		
	}
	
	public virtual void OnMouseUp()
	{
		AudioSource.PlayClipAtPoint(this.click_fx, new Vector3(0, 0, 0));
		Time.timeScale = 1.5f;
	}
	
	public virtual void OnTouchHold()
	{
		this.touched_down = true;
	}
	
	public virtual void Main()
	{
		
	}
}
