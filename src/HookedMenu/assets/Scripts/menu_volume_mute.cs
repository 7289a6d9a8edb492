/*
 * A mute indicator that is visible only while AudioListener.pause is on and the object's x is at
 * least hide_point (-21 by default).
 */
using System;
using UnityEngine;

[Serializable]
public class menu_volume_mute : MonoBehaviour
{
	public float hide_point;
	
	public virtual void Update()
	{
		if (AudioListener.pause)
		{
			this.renderer.enabled = true;
		}
		else
		{
			this.renderer.enabled = false;
		}
		// The position check runs second, so it overrides the pause check.
		if (this.transform.position.x < this.hide_point)
		{
			this.renderer.enabled = false;
		}
	}
	
	public virtual void Main()
	{
		
	}
	
	public menu_volume_mute()
	{
		this.hide_point = -21f;
	}
}
