/*
 * A sound toggle: each click flips the global AudioListener.pause, which menu_volume_mute reads to
 * show its indicator. The button renders only while its x is at least hide_point.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_volume_option : MonoBehaviour
{
	public float hide_point;
	
	public virtual void OnMouseDown()
	{
		AudioListener.pause = !AudioListener.pause;
	}
	
	public virtual void Start()
	{
		this.renderer.enabled = false;
	}
	
	public virtual void Update()
	{
		if (this.transform.position.x < this.hide_point)
		{
			this.renderer.enabled = false;
		}
		else
		{
			this.renderer.enabled = true;
		}
	}
	
	public virtual void Main()
	{
		
	}
	
	public menu_volume_option()
	{
		this.hide_point = -22f;
	}
}
