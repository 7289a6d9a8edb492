/*
 * When clicked, tilts the object about its x axis between 0.5 and 89.5 degrees at rotate_speed
 * degrees per second of scaled time. invers swaps which end the rotated state moves toward.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_social_rotate : MonoBehaviour
{
	public float rotate_speed;
	public bool rotated;
	public bool invers;
	private bool rotating;
	private float current_rot;
	
	public virtual void OnMouseDown()
	{
		this.rotated = !this.rotated;
		this.rotating = true;
	}
	
	public virtual void Update()
	{
		if (this.rotating)
		{
			if (this.invers)
			{
				if (this.rotated)
				this.current_rot += this.rotate_speed * Time.deltaTime; else
				this.current_rot -= this.rotate_speed * Time.deltaTime;
			}
			else
			{
				if (this.rotated)
				this.current_rot -= this.rotate_speed * Time.deltaTime; else
				this.current_rot += this.rotate_speed * Time.deltaTime;
			}
			// Rotation stops on the frame it passes 0 or 90 and the angle is clamped back inside,
			// so the next click starts from an angle within range.
			if (this.current_rot > 90 || this.current_rot < 0)
			{
				this.rotating = false;
				this.current_rot = Mathf.Clamp(this.current_rot, 0.5f, 89.5f);
			}
			this.transform.eulerAngles = new Vector3(this.current_rot, -90, 90);
		}
	}
	
	public virtual void Main()
	{
		
	}
	
	public menu_social_rotate()
	{
		this.rotate_speed = 20f;
		this.invers = true;
		this.current_rot = 0.5f;
	}
}
