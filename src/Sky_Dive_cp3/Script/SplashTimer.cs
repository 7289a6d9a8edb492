/*
 * Loads the "main_menu" scene once show_time seconds have passed since Start, or as soon as any
 * key is held.
 */
using UnityEngine;

public class SplashTimer : MonoBehaviour 
{
	public float show_time=3f;
	float run_time;
	void Start () 
	{
		run_time=Time.time+show_time;
	}
	

	void Update () 
	{
		if(run_time<Time.time||Input.anyKey)
			Application.LoadLevel("main_menu");
	}
}
