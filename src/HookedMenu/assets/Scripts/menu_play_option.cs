/*
 * A play button that grows on release, plays a click, sets returned_from_game to 0 in PlayerPrefs
 * and loads level_select. Update shrinks the scale back toward its starting value and quits the
 * application on Escape, unless a load has already begun.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_play_option : MonoBehaviour
{
	private AudioClip click_fx;
	private string this_level_returned_text;
	private float ori_scale;
	private bool first_frame;
	private bool loading_level_select;
	
	public virtual void Start()
	{
		this.click_fx = Resources.Load("sounds/menu_click") as AudioClip;
		this.ori_scale = this.transform.localScale.x;
	}
	
	public virtual void Update()
	{
		if (this.first_frame) this.first_frame = false;
		// Shrinks by 5% each frame while larger than the scale recorded at Start, so the 1.3×
		// growth from OnMouseUp settles back within a few frames.
		if (this.ori_scale < this.transform.localScale.x)
		{
			this.transform.localScale = this.transform.localScale * 0.95f;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!this.loading_level_select)
			Application.Quit();
		}
	}
	
	public virtual void OnMouseDown()
	{
		
	}
	
	public virtual void OnMouseUp()
	{
		this.transform.localScale = this.transform.localScale * 1.3f;
		this.loading_level_select = true;
		AudioSource.PlayClipAtPoint(this.click_fx, new Vector3(0, 0, 0));
		PlayerPrefs.SetInt(this.this_level_returned_text, 0);
		Application.LoadLevel("level_select");
	}
	
	public virtual void Main()
	{
		
	}
	
	public menu_play_option()
	{
		this.this_level_returned_text = "returned_from_game";
		this.first_frame = true;
	}
}
