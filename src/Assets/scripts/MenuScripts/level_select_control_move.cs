using UnityEngine;

[System.Serializable]
public class level_select_control_move : MonoBehaviour
{
	// Max up and down of field drag
	public float uplimit = 50f;
	public float downlimit = 0f;
	
	// The movement speed
	public float movement_speed = 22f;
	
	// Is moving?
	private bool moving = false;
	
	// Go up or down?
	private bool goUp = true;
	
	// Get game objects
	private GameObject levelback;
	private GameObject worldback;
	
	/// <summary>
	/// Update then moves the field until uplimit is reached.
	/// </summary>
	public virtual void MoveUp (){
		goUp = true;
		moving = true;
	}
	
	public virtual void MoveDown (){
		goUp = false;
		moving = true;
	}
	
	
	// Use this for initialization
	public virtual void Start () 
	{
		levelback = GameObject.Find ("BackButtonLevels");
		worldback = GameObject.Find ("BackButtonWorld");
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if ((Input.GetKeyDown(KeyCode.Escape))){
			// Escape acts as back for whichever end the field rests at: within 1 unit of uplimit
			// it presses the level back button, within 1 unit of downlimit the world one.
			if (transform.position.y+1f > uplimit) levelback.SendMessage ("OnMouseUp");
			if (transform.position.y-1f < downlimit) worldback.SendMessage ("OnMouseUp");
		}
		
		// Movement
		if (moving == true){
			if (goUp == true)
			{
				if (transform.position.y < uplimit)
				{
					// Step is speed times frame time, e.g. 22 * 0.02 s = 0.44 units, so the last
					// step can overshoot; the clamp below pulls it back.
					transform.position = new Vector3(
																	transform.position.x,
																	transform.position.y + (movement_speed * Time.deltaTime),
																	transform.position.z
																	);
				}else{
					moving = false;
				}
			}else{
				if (transform.position.y > downlimit)
				{
					transform.position = new Vector3(
																	transform.position.x,
																	transform.position.y - (movement_speed * Time.deltaTime),
																	transform.position.z
																	);
				}else{
					moving = false;
				}
			}
			
			// Make sure it doesn't slip through
			transform.position = new Vector3(
															transform.position.x,
															Mathf.Clamp(transform.position.y, downlimit, uplimit),
															transform.position.z
															);
		}
		
	}
	
}
