/*
 * Plays an outro as a five-state sequence driven from Update and ends by loading the credits
 * scene. State 1 enlarges space_go until its x scale passes 48. State 2 shrinks im1 under a fading
 * white overlay and then holds it for 4 seconds. States 3 and 4 show im2 and then im3 for 4
 * seconds each, and state 5 shows im1 again for 6 seconds. Each timed hold uses a first_time flag
 * so that its end time is set only once, on the state's first frame. Start hides every image and
 * the overlay, and asks Audio_init to hide ads when that object exists.
 */
using System;
using UnityEngine;

[Serializable]
public class outro_control : MonoBehaviour
{
	public GameObject space_go;
	
	public float space_zoom_speed;
	
	public GameObject im1_go;
	
	public float im1_zoom_speed;
	
	private float im1_end_time;
	private bool im1_first_time;
	
	public GameObject im2_go;
	private float im2_end_time;
	private bool im2_first_time;
	
	public GameObject im3_go;
	private float im3_end_time;
	private bool im3_first_time;
	
	private float end_run_time;
	private bool end_run_first_time;
	
	private int outro_state;
	public GameObject whiteout;
	private float white_float;
	
	public virtual void Start()
	{
		// Time runs at 1.5 times real speed, so the 4- and 6-second holds, which are measured with
		// Time.time, last about two thirds as long in real time.
		Time.timeScale = 1.5f;
		this.im1_go.renderer.enabled = false;
		this.im2_go.renderer.enabled = false;
		this.im3_go.renderer.enabled = false;
		this.whiteout.renderer.enabled = false;
		var audio_init = GameObject.Find("Audio_init");
		if (audio_init != null)
		{
			audio_init.SendMessage("HideAds");
		}
	}
	
	public virtual void Update()
	{
		var state = this.outro_state;
		Vector3 scale;
		if (state == 1)
		{
			scale = this.space_go.transform.localScale;
			// x grows 1.5 times as fast as z; at speed 1, x gains 9.75 and z gains 6.5 per second.
			scale.x += 1.5f * this.space_zoom_speed * Time.deltaTime * 6.5f;
			this.space_go.transform.localScale = scale;
			scale = this.space_go.transform.localScale;
			scale.z += this.space_zoom_speed * Time.deltaTime * 6.5f;
			this.space_go.transform.localScale = scale;
			// The switch to im1 with the white overlay happens on the frame x passes 48.
			if (this.space_go.transform.localScale.x > 48f)
			{
				this.space_go.renderer.enabled = false;
				this.im1_go.renderer.enabled = true;
				this.whiteout.renderer.enabled = true;
				this.outro_state++;
			}
			return;
		}
		if (state == 2)
		{
			if (this.im1_first_time == false)
			{
				scale = this.im1_go.transform.localScale;
				// Shrinks im1, with x falling 1.85 times as fast as z.
				scale.x -= 1.85f * this.im1_zoom_speed * Time.deltaTime;
				this.im1_go.transform.localScale = scale;
				scale = this.im1_go.transform.localScale;
				scale.z -= this.im1_zoom_speed * Time.deltaTime;
				this.im1_go.transform.localScale = scale;
				// At speed 1, alpha falls by 0.15 per second, so it would reach 0 after about 6.7
				// seconds.
				this.white_float -= this.im1_zoom_speed * Time.deltaTime * 0.15f;
				this.whiteout.renderer.material.color = new Color(1,1,1,this.white_float);
			}
			// Once x drops below 7.4, the scale snaps to 7.4 by 4 and the 4-second hold begins;
			// shrinking and fading stop because im1_first_time is now true.
			if (this.im1_first_time == false && this.im1_go.transform.localScale.x < 7.4f)
			{
				this.im1_first_time = true;
				this.im1_end_time = Time.time + 4f;
				scale = this.im1_go.transform.localScale;
				scale.x = 7.4f;
				this.im1_go.transform.localScale = scale;
				scale = this.im1_go.transform.localScale;
				scale.z = 4f;
				this.im1_go.transform.localScale = scale;
			}
			if (this.im1_first_time && this.im1_end_time < Time.time)
			{
				this.im1_go.renderer.enabled = false;
				this.im2_go.renderer.enabled = true;
				// The overlay is switched off here, whatever alpha it had reached.
				this.whiteout.renderer.enabled = false;
				this.outro_state++;
			}
			return;
		}
		if (state == 3)
		{
			if (this.im2_first_time == false)
			{
				this.im2_first_time = true;
				this.im2_end_time = Time.time + 4f;
			}
			// Keeps im2 on screen until 4 seconds after this state began.
			if (this.im2_end_time >= Time.time)
			{
				return;
			}
			this.im2_go.renderer.enabled = false;
			this.im3_go.renderer.enabled = true;
			this.outro_state++;
			return;
		}
		if (state == 4)
		{
			if (this.im3_first_time == false)
			{
				this.im3_first_time = true;
				this.im3_end_time = Time.time + 4f;
			}
			if (this.im3_end_time >= Time.time)
			{
				return;
			}
			this.im3_go.renderer.enabled = false;
			// im1 is shown again for the final hold.
			this.im1_go.renderer.enabled = true;
			this.outro_state++;
			return;
		}
		if (state == 5)
		{
			if (this.end_run_first_time == false)
			{
				this.end_run_first_time = true;
				this.end_run_time = Time.time + 6f;
			}
			if (this.end_run_time >= Time.time)
			{
				return;
			}
			// Reached on every frame once the 6-second hold has passed.
			Application.LoadLevel("credits");
		}
	}
	
	public virtual void Main()
	{
		
	}
	
	public outro_control()
	{
		this.space_zoom_speed = 1f;
		this.im1_zoom_speed = 1f;
		this.outro_state = 1;
		this.white_float = 1f;
	}
}
