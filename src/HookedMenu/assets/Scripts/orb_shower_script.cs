/*
 * Shows the stored orb total in a TextMesh, fades it in and out over show_time seconds and then
 * destroys the object.
 */
using System;
using UnityEngine;

[Serializable]
public class orb_shower_script : MonoBehaviour
{
	public float show_time;
	private string total_orbs;
	private int orbs;
	private float endtime;
	private float halflife;
	private float starttime;
	
	public virtual void Start()
	{
		
		// If the key is missing, the count stays 0.
		if (PlayerPrefs.HasKey(this.total_orbs))
		{
			this.orbs = PlayerPrefs.GetInt(this.total_orbs);
		}
		this.endtime = Time.time + this.show_time;
		this.halflife = Time.time + this.show_time * 0.5f;
		this.starttime = Time.time;
		var text_mesh = this.GetComponent<TextMesh>();
		text_mesh.text = this.orbs.ToString();
	}
	
	public virtual void Update()
	{
		// With show_time 6, alpha reaches 1 two seconds in, holds until 4.5 s, falls to 0.5 at 6
		// s, and the object is destroyed on the first frame after that.
		if (Time.time < this.halflife)
		{
			this.transform.renderer.material.color = new Color(1, 1, 1, Mathf.Min(1.5f * (Time.time-this.starttime) / (this.halflife-this.starttime), 1));
		}
		else
		{
			this.transform.renderer.material.color = new Color(1, 1, 1, Mathf.Min(1.5f - (Time.time - this.halflife) / (this.endtime - this.halflife), 1));
		}
		if (Time.time > this.endtime)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		
	}
	
	public virtual void Main()
	{
		
	}
	
	public orb_shower_script()
	{
		this.show_time = 6f;
		this.total_orbs = "total_orbs_colleced";
	}
}
