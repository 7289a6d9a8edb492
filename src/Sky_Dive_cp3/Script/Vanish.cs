using UnityEngine;

/// <summary>
/// While any key is held, objects visible on start fade out and become triggers. The others fade in
/// and turn solid. When the key is let go, the roles swap.
/// </summary>
public class Vanish : MonoBehaviour {
	
	public float fade_speed = 8.0f;
	public bool visible_on_start=true;
	float curr_state=1.0f;
	/// <summary>
	/// This is set while a "Collecter" overlaps. It blocks fading in and turning solid, so the
	/// object never closes around it.
	/// </summary>
	bool cannot_return=false;
	BoxCollider coll;
	

	void Start () 
	{
		coll = GetComponent<BoxCollider>();
		if(!visible_on_start)
			{
			coll.isTrigger=true;
			curr_state=0;
			}
	}
	
	
	void OnTriggerEnter(Collider other) 
		{
		if(other.tag=="Collecter")
			cannot_return=true;
		}
		
		
	void OnTriggerStay(Collider other)
		{
		if(other.tag=="Collecter")
			cannot_return=true;		
		}
	
	
	void OnTriggerExit(Collider other)
		{
		if(other.tag=="Collecter")
			cannot_return=false;		
		}
	
	
	void Update () 
		{
		if(Input.anyKey)
			{
			if(visible_on_start)
				{
				
				if(curr_state>0)
					curr_state-=fade_speed*Time.deltaTime;		//do not make too small because of the collider!!
				
				coll.isTrigger=true;
				} 
				else
				{
				
				if(curr_state<1.0f&&cannot_return==false)
					curr_state+=fade_speed*Time.deltaTime;		//do not make too small because of the collider!!
				if(cannot_return==false)
					coll.isTrigger=false;
				}
			}
		else
			{
			if(visible_on_start)
				{
				
				if(curr_state<1.0f&&cannot_return==false)
					curr_state+=fade_speed*Time.deltaTime;		//do not make too small because of the collider!!
				if(cannot_return==false)
					coll.isTrigger=false;
				}
				else
				{
				
				if(curr_state>0)
					curr_state-=fade_speed*Time.deltaTime;		//do not make too small because of the collider!!
				
				coll.isTrigger=true;
				}
			} 
		// The fade steps can overshoot 0 or 1, and alpha must stay within them.
		curr_state=Mathf.Clamp(curr_state,0,1.0f);	
		Color new_color = new Color(1f,1f,1f,curr_state);
		this.renderer.material.color=new_color;
		}
}
