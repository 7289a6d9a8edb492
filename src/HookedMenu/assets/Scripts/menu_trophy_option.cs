/*
 * A trophy button that renders only while its x is below hide_point and switches to the pushed
 * texture while a touch is held. Releasing it plays the click sound and sends ViewAchievements to
 * the Audio_init object found at Start.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_trophy_option : MonoBehaviour
{
	public float hide_point;
	public Texture2D basic_tex;
	public Texture2D pushed_tex;
	private bool touched_down;
	private AudioClip click_fx;
	private GameObject audio_init;
	
	public virtual void OnMouseUp()
	{
		AudioSource.PlayClipAtPoint(this.click_fx, new Vector3(0, 0, 0));
		this.audio_init.SendMessage("ViewAchievements");
	}
	
	public virtual void OnTouchHold()
	{
		this.touched_down = true;
	}
	
	public virtual void OnMouseDown()
	{
		Debug.Log("Trophy touched");
	}
	
	public virtual void Start()
	{
		this.renderer.enabled = false;
		this.click_fx = Resources.Load("sounds/menu_click") as AudioClip;
		this.audio_init = GameObject.Find("Audio_init");
	}
	
	public virtual void Update()
	{
		if (this.transform.position.x < this.hide_point)
		{
			this.renderer.enabled = true;
		}
		else
		{
			this.renderer.enabled = false;
		}
		if (this.touched_down)
		{
			// touched_down is cleared at the end of every Update, so the pushed texture stays only
			// while OnTouchHold keeps arriving every frame.
			this.renderer.material.mainTexture = this.pushed_tex;
		}
		else
		{
			this.renderer.material.mainTexture = this.basic_tex;
		}
		this.touched_down = false;
	}
	
	public virtual void Main()
	{
		
	}
	
	public menu_trophy_option()
	{
		this.hide_point = 21f;
	}
}
