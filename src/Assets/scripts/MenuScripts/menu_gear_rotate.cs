using UnityEngine;

[System.Serializable]
public class menu_gear_rotate : MonoBehaviour
{
	// Speed of gear rotation
	public float rotate_speed = 20f;

	// Is gear rotated
	public bool rotated = false;
	
	// Can gear rotate up or down
	public bool invers = false;

	//Is gear rotating?
	private bool rotating = false;
	
	// How much is gear rotated?
	private float current_rot = -0.5f;
	
	
	public virtual void OnMouseDown()
	{
		// A press flips the target end, so pressing mid-turn reverses the gear.
		rotated = !rotated;
		rotating = true;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if (rotating == true)
		{
			// invers swaps which direction each rotated state turns.
			if (invers == true)
			{
				if (rotated == true)
					current_rot += (rotate_speed * Time.deltaTime);
				else
					current_rot -= (rotate_speed * Time.deltaTime);
			}
			else
			{
				if (rotated == true)
					current_rot -= (rotate_speed * Time.deltaTime);
				else
					current_rot += (rotate_speed * Time.deltaTime);
			}
			
			// Rotation stops once the angle leaves 0..-90 and is clamped into -89.5..-0.5, so the
			// next turn starts inside the range.
			if (current_rot > 0 || current_rot < -90)
			{
				rotating = false;
				// set it to posible -89.5 -> -0.5
					current_rot = Mathf.Clamp(current_rot, -89.5f, -0.5f);
			}
			
			transform.eulerAngles = new Vector3
				(current_rot, -90f, 90f);
		}
		
	}
}
