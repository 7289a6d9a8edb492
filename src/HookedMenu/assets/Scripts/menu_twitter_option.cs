/*
 * A Twitter button that renders only while its x is below hide_point and shows the pushed texture
 * during a held touch; releasing it has no effect.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_twitter_option : MonoBehaviour
{
	public float hide_point;
	public Texture2D basic_tex;
	public Texture2D pushed_tex;
	private bool touched_down;
	
	public virtual void OnMouseUp()
	{
		
	}
	
	public virtual void OnTouchHold()
	{
		this.touched_down = true;
	}
	
	public virtual void OnMouseDown()
	{
		Debug.Log("Twitter touched");
	}
	
	public virtual void Start()
	{
		this.renderer.enabled = false;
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
		// Reflects only the OnTouchHold calls since the previous Update, because the flag is reset
		// at the end of this method.
		if (this.touched_down)
		{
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
	
	public menu_twitter_option()
	{
		this.hide_point = 21f;
	}
}
