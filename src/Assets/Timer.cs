/*
 * Shows seconds elapsed since Start or the last ResetTimer on a TextMesh, with one decimal.
 * StopTimer freezes the value and hides the text and the Clock_icon object. GetTime returns the
 * value last computed in Update.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public Color tColor;
	private TextMesh tMesh;
	private bool update_time = false;
	private float timerTime;
	private float initTime;
	private bool if_running = false;
	private bool inited = false;
	private int frame_counter =0;
	private GameObject clock_icon;
	
	// Use this for initialization
	void Start () {
		if (!inited){
			initTime = Time.time;
			inited=true;
		}
		renderer.material.color = tColor;
		tMesh = gameObject.GetComponent<TextMesh>();
		clock_icon=GameObject.Find("Clock_icon");
		timerTime = Time.time-initTime;
		tMesh.text=timerTime.ToString("f1");
		if_running = true;
		// Narrower than 1.35, e.g. 4:3 at 1.33, moves the text to 90% of its x position.
		if ( (float)Screen.width/(float)Screen.height<1.35f) 
			transform.position = new Vector3(0.9f*transform.position.x,transform.position.y,transform.position.z);
	}
	
	public void StopTimer() {
		if_running = false;
		renderer.enabled=false;
		clock_icon.renderer.enabled=false;
	}
	//RESET
	public void ResetTimer() {
		initTime = Time.time;
	}
	public float GetTime() {
		return timerTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (if_running)
		timerTime = Time.time-initTime;
		if (update_time) {
			tMesh.text=timerTime.ToString("f1");
			update_time=false;
		}
		++frame_counter;
		// The text refreshes on the frame after every third counted frame, so it can lag the real
		// value.
		if (frame_counter>2){
			frame_counter=0;
			update_time=true;
		}
				
	}
}
