/*
 * A spinning collectible orb that deactivates itself on load if PlayerPrefs already has the key
 * made of the scene name plus _orb_collected. Update spins it about x at rotate_speed degrees per
 * second, and a trigger from a collider tagged Collecter plays the orb sound.
 */
using System;
using UnityEngine;

[Serializable]
public class orb_logic : MonoBehaviour
{
	public float rotate_speed;
	private float current_rot;
	private AudioClip orb_fx;
	private string orb_collected;
	
	public virtual void Awake()
	{
		// This check runs in Awake, so an orb that was already collected is deactivated before it
		// is ever drawn.
		if (PlayerPrefs.HasKey(Application.loadedLevelName + this.orb_collected))
		{
			this.gameObject.active = false;
		}
	}
	
	public virtual void Start()
	{
		this.orb_fx = Resources.Load("sounds/orb") as AudioClip;
	}
	
	public virtual void Update()
	{
		this.current_rot -= this.rotate_speed * Time.deltaTime;
		this.transform.eulerAngles = new Vector3(this.current_rot, -90, 90);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Collecter")
		{
			AudioSource.PlayClipAtPoint(this.orb_fx, new Vector3(0, 0, 0));
		}
	}
	
	public virtual void Main()
	{
		
	}
	
	public orb_logic()
	{
		this.rotate_speed = 5f;
		this.orb_collected = "_orb_collected";
	}
}
