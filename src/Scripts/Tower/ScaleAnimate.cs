/*
 * Makes the object pulse by adding a small amount to each axis of its starting scale, with the
 * amount following the size of a cosine wave.
 */
using UnityEngine;

[System.Serializable]
public class ScaleAnimate : MonoBehaviour
{
	
	public float anim_factor = 0.003f;
	private Vector3 origi_scale;
	
	
	private float time_scale;
	
	public void Start()
	{
		origi_scale = transform.localScale;
	}
	
	public void Update ()
	{
		// |cos(t/2)| runs from 0 to 1 and repeats about every 6.28 s. At t = 0 the added scale is
		// the full anim_factor, 0.003.
		time_scale = Mathf.Abs(Mathf.Cos(Time.time/2));
		transform.localScale = origi_scale + new Vector3(anim_factor * time_scale,anim_factor * time_scale,anim_factor * time_scale);
	}
}
