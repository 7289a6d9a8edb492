/*
 * Pushes a "Collecter"-tagged body in the trigger with wind_power at most once per repeat_limit
 * seconds. When default_on is true it blows only while no key is held; otherwise it blows only
 * while a key is held.
 */
using UnityEngine;

public class WindForce : MonoBehaviour {
	
	
	
	public float wind_power=10;
	public bool to_right=true;
	public bool default_on=true;
	public bool to_up=false;

	
	public float repeat_limit=1.3f;
	
	float next_poss_release;
	
	void Start () 
		{
		next_poss_release=Time.time;
		}
	
	public void blow_wind(Collider oth)
			{
		
			// When to_up is set, to_right true pushes down and false pushes up. Otherwise to_right
			// picks right or left.
			if(to_up==false)
				if(to_right==true)
					oth.rigidbody.AddForce(Vector3.right*wind_power);
				else
					oth.rigidbody.AddForce(-Vector3.right*wind_power);
			else
				if(to_right==true)
					oth.rigidbody.AddForce(-Vector3.up*wind_power);
				else
					oth.rigidbody.AddForce(Vector3.up*wind_power);
			
			// Both checks in OnTriggerStay read this value. For example, with repeat_limit 1.3, a
			// push at t=2 blocks the next push until after t=3.3.
			next_poss_release=Time.time+repeat_limit;
			}
	
	
	public void WindTime()
		{
		}
	
	void OnTriggerStay(Collider other)
		{
		 if(other.tag=="Collecter")
			{
			
			if(Time.time>next_poss_release&&Input.anyKey&&default_on==false)
			blow_wind(other);
			
			if(Time.time>next_poss_release&&Input.anyKey==false&&default_on==true)
			blow_wind(other);			
			}
		}
}
