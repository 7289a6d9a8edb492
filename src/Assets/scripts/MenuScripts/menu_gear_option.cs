using UnityEngine;

[System.Serializable]
public class menu_gear_option : MonoBehaviour
{
	// Objects to move
	public GameObject[] movable_items;
	
	// Speed of gear and pop-up rotation
	public float move_speed = 20f;

	// Is gear hidden or open
	public bool hidden = true;
	
	// Is gear rotating?
	public bool moving = false;
	
	// which way gear is moving?
	public bool move_to_right = true;
	
	// Link to Gameobject of another gear (to make
	// sure that user doesn't accidentially wrong selected)
	public GameObject other_gear;
	
	// Movement of the items
	public float item_movement = 40f;

	// position of the gear;
	private float current_pos = 0.5f;
	
	// array of orig pos of gameobjects
	private Vector3[] arr_pos;
	
	
	private float slide_progress = 0f;

	
	// Use this for initialization
	public virtual void Start () 
	{
		// Put original postions into an array
		// These are movable items and gears
		arr_pos = new Vector3[movable_items.Length];
		for (int i = 0; i < movable_items.Length; i++)
		{
			arr_pos[i] = movable_items[i].transform.position;
		}
		
		// in some cases the shadows are visible when pointing to another gear
		renderer.castShadows = false;
	}
	
	/// <summary>
	/// Each tap toggles open and closed and restarts the slide. castShadows doubles as the open
	/// flag, so opening this gear closes the other gear if it is open.
	/// </summary>
	public virtual void OnMouseDown()
	{
		hidden = !hidden;
		moving = true;
		renderer.castShadows = !renderer.castShadows;
		
		// Make sure user doesn't press this and wrong menu is then opened		
		if (hidden == false && other_gear.renderer.castShadows == true)
		other_gear.SendMessage("OnMouseDown");
	}
		
	/// <summary>
	/// An overshooting ease that clamps value to 0..1, springs past end and settles. It returns
	/// start at 0 and end at 1.
	/// </summary>
	public virtual float Berp (float start, float end, float value)
	{
		value = Mathf.Clamp01 (value);
		value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * 
					Mathf.Pow(1f - value, 2.2f) + value) * (1f + (1.2f * (1f - value) ) );
		return start + (end - start) * value;
	}
	
	/// <summary>
	/// Eases out: the curve starts fast and slows into end.
	/// </summary>
	public virtual float Sinerp (float start, float end, float value)
	{
		return Mathf.Lerp (start, end, Mathf.Sin (value * Mathf.PI * 0.5f));
	}
		
	/// <summary>
	/// Eases in: the curve starts slow and speeds up toward end.
	/// </summary>
	public virtual float Coserp (float start, float end, float value)
	{
		return Mathf.Lerp (start, end, 1f - Mathf.Cos (value * Mathf.PI * 0.5f));
	}
		
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Check if should move gear
		if (moving == true)
		{
			if(hidden == false)
				current_pos += (move_speed * Time.deltaTime);
			else
				current_pos -= (move_speed * Time.deltaTime);
			
			// Stopping clamps current_pos to 0.5..89.5, so the next toggle starts inside the
			// range.
			if (current_pos > 90 || current_pos < 0)
			{
				moving = false;
				// set it to posible 0.5->89.5
					current_pos = Mathf.Clamp(current_pos, 0.5f, 89.5f);
			}
			
			// Maps 0.5..89.5 to 0..1, e.g. 45 gives 0.5.
			slide_progress = (current_pos - 0.5f) / 89f;
			
			// Closing uses the ease-in curve, and opening uses the springing Berp.
			if (hidden == true) slide_progress = Coserp(0f, 1f, slide_progress);
			else slide_progress = Berp(0f, 1f, slide_progress);
			
			int i = 0;
			foreach (GameObject m_item in movable_items)
			{
				// Items are placed from their Start positions, so movable_items and arr_pos must
				// stay index-aligned. Full travel is item_movement along x.
				m_item.transform.position = arr_pos[i]+
																									new Vector3(slide_progress*item_movement, 0f, 0f);
				i++;
			}
		}
	
	}
}
