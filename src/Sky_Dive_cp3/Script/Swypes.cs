/*
 * Drives a carousel that steps horizontally in 40-unit slots on touch swipes and slides vertically
 * on MoveUp/MoveDown messages. FixedUpdate drags x while a touch moves. On release it steps
 * int_move by one slot, clamps it to -5..0, and eases x toward int_move*40. Update moves y between
 * 0 and uplimit. OnDestroy saves x and the slot index to PlayerPrefs, and Start restores them.
 */
using UnityEngine;

public class Swypes : MonoBehaviour 
{
	public float swipe_speed = 0.02f;
	public float item_change_speed = 0.1f;
	float moved=0.0f;
	int int_move=0;
	bool swiping=false;
	float target_position;
	bool moving=false;
	
	bool movingupdown=false;
	bool movingupup=true;
	public float updownspeed=22;
	public float uplimit=50;
	
	string swype_db_string = "swype_position";
	string swype_db_string2 = "swype_position2";
	
	float moving_start_time;
	
	/// <summary>
	/// A per-step swipe delta smaller than this is treated as jitter and does not move the object;
	/// Start lowers it to 0.13 on screens under 400 pixels wide.
	/// </summary>
	float low_threshold = 0.21F;
	
	public void MoveUp()
	{
		movingupdown=true;
		movingupup=true;
	}
	public void MoveDown()
	{
		movingupdown=true;
		movingupup=false;
	}
	
	
	public void Start()
	{
		if(PlayerPrefs.HasKey(swype_db_string))
		{
		float posi= PlayerPrefs.GetFloat(swype_db_string);
		Vector3 pos=this.transform.position;
		pos.x=posi;
    	this.transform.position=pos;
		int_move=PlayerPrefs.GetInt(swype_db_string2);
		}
		
		if(Screen.width<400)
			low_threshold=0.13F;
	}
	
	public void OnDestroy()
	{
	PlayerPrefs.SetFloat(swype_db_string,this.transform.position.x);
	PlayerPrefs.SetInt(swype_db_string2,int_move);
	}
	
	public void Update()
	{
		Vector3 pos;
		if(movingupdown)
			if(movingupup)
				if(this.transform.position.y<uplimit)
				{
					pos=this.transform.position;
					pos.y+=updownspeed*Time.deltaTime;
					this.transform.position=pos;
				}
				else
					movingupdown=false;
			else
				if(this.transform.position.y>0)
				{
					pos=this.transform.position;
					pos.y-=updownspeed*Time.deltaTime;
					this.transform.position=pos;
				}
				else
					movingupdown=false;
		
	pos=this.transform.position;
	pos.y=Mathf.Clamp(this.transform.position.y,0,uplimit);
	this.transform.position=pos;			
	}
	
	

	public void FixedUpdate () 
	{
	if(Input.touchCount>0)
	{
	if (Input.GetTouch(0).phase == TouchPhase.Moved) 
		{ 
		swiping=true;
		// Only the latest step's delta is kept, so the release decision depends on the final
		// movement step rather than the whole drag.
		moved=Input.GetTouch(0).deltaPosition.x*swipe_speed;
		
		if(Mathf.Abs(moved)>low_threshold)
		{
		Vector3 pos=this.transform.position;
		pos.x+=moved;
        this.transform.position=pos;
		}
		}
	
	
	
	}
	
	if(Input.touchCount==0&&swiping==true)
		{
		swiping=false;
		if(Mathf.Abs(moved)<low_threshold)
			moved=0;
		
		if(moved>0.1f)
			int_move+=1;
		if(moved<-0.1f)
			int_move-=1;
		
		// Example: a final delta of 0.3 with int_move at 0 gives 1, which is clamped back to 0, so
		// the target stays 0. A final delta of -0.3 gives -1, so the target becomes -40.
		int_move=Mathf.Clamp(int_move,-5,0);
		
		moved=0;
		target_position=int_move*40;
		moving=true;
		moving_start_time=Time.time;
		}
		
		if(moving)
		{
		Vector3 pos=this.transform.position;
		// The interpolation restarts from the current x each step, with t equal to the seconds
		// elapsed. The result converges on the target, and SmoothStep returns the target exactly
		// once one second has passed.
		pos.x=Mathf.SmoothStep(this.transform.position.x,target_position,Time.time-moving_start_time);
		this.transform.position=pos;
			if(Time.time-moving_start_time>1)
			moving=false;
		}
		
	}

}
