/*
 * Slides a set of items sideways to show or hide them when this gear is clicked, easing the motion
 * with custom curves. Start records each item's resting position. OnMouseDown toggles hidden and
 * starts the motion, and Update moves current_pos between -0.5 and -89.5, turns it into a progress
 * value from 0 to 1 and shifts every item left from its resting position by that amount. The
 * renderer's castShadows flag mirrors the open state, so opening this gear sends OnMouseDown to
 * other_gear when that one is open, which closes it.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_social_option : MonoBehaviour
{
	public GameObject[] movable_items;
	private Vector3[] arr_pos;
	public float move_speed;
	public bool hidden;
	public bool moving;
	public bool move_to_right;
	public GameObject other_gear;
	public float item_movement;
	private float slide_progress;
	private float current_pos;
	
	public virtual void Start()
	{
		// Resting positions are captured once, and every later offset is measured from them rather
		// than from the current position.
		this.arr_pos = new Vector3[this.movable_items.Length];
		for (int item_index = 0; item_index < this.movable_items.Length; item_index++)
		{
			this.arr_pos[item_index] = this.movable_items[item_index].transform.position;
		}
		
		// castShadows starts false to match hidden starting true.
		this.renderer.castShadows = false;
	}
	
	public virtual void OnMouseDown()
	{
		this.hidden = !this.hidden;
		this.renderer.castShadows = !this.renderer.castShadows;
		this.moving = true;
		if (!this.hidden)
		{
			if (this.other_gear.renderer.castShadows)
			other_gear.SendMessage("OnMouseDown");
		}
	}
	
	public virtual float Berp(float start, float end, float value)
	{
		value = Mathf.Clamp01(value);
		// An overshooting ease: value 0 gives start and value 1 gives end, while midway it passes
		// end (about 1.05 at 0.5) before settling.
		value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * Mathf.Pow(1 - value, 2.2f) + value) * (1 + (1.2f) * (1 - value));
		return start + (end - start) * value;
	}
	
	public virtual float Sinerp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, Mathf.Sin(value * Mathf.PI * 0.5f));
	}
	
	public virtual float Coserp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, 1.0f - Mathf.Cos(value * Mathf.PI * 0.5f));
	}
	
	public virtual void Update()
	{
		if (this.moving)
		{
			if (!this.hidden)
			{
				// Opening moves current_pos toward -89.5 at move_speed units per second of scaled
				// time, and closing moves it back toward -0.5.
				this.current_pos -= this.move_speed * Time.deltaTime;
			}
			else
			{
				this.current_pos += this.move_speed * Time.deltaTime;
			}
			// On the frame current_pos passes either end, motion stops and the value is clamped to
			// -89.5 or -0.5.
			if (this.current_pos > 0 || this.current_pos < -90)
			{
				this.moving = false;
				this.current_pos = Mathf.Clamp(this.current_pos, -89.5f, -0.5f);
			}
			// Maps -0.5 to 0 and -89.5 to -1; the sign is flipped below, so progress runs from 0
			// when closed to 1 when open.
			this.slide_progress = (this.current_pos + 0.5f) / 89f;
			// Closing uses a cosine ease, and opening uses the overshooting Berp curve.
			if (this.hidden) this.slide_progress = this.Coserp(0, 1, -this.slide_progress); else this.slide_progress = this.Berp(0, 1, -this.slide_progress);
			for (int item_index = 0; item_index < this.movable_items.Length; item_index++)
			{
				// At full progress, each item sits item_movement units (45 by default) left of its
				// resting x.
				this.movable_items[item_index].transform.position = this.arr_pos[item_index] - new Vector3(this.slide_progress * this.item_movement, 0, 0);
			}
		}
	}
	
	public virtual void Main()
	{
		
	}
	
	public menu_social_option()
	{
		this.move_speed = 20f;
		this.hidden = true;
		this.move_to_right = true;
		this.item_movement = 45f;
		this.current_pos = -0.5f;
	}
}
