/*
 * Rotates the object about Z at rotate_speed degrees per second without stopping. clockwise picks
 * the negative direction, and clearing it picks the positive one.
 */
using UnityEngine;

[System.Serializable]
public class RotateBlockAuto : MonoBehaviour
{
	public bool clockwise = true;
	
        public float rotate_speed = 2f;

	// Update is called once per frame
	public void Update ()
	{
		
		if(clockwise)
			transform.Rotate(0,0, -rotate_speed * Time.deltaTime);
		else
			transform.Rotate(0,0, rotate_speed * Time.deltaTime);
		
	}
}
