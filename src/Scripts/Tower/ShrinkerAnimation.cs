/*
 * Makes an initially hidden object blink while a collider tagged "Collecter" is inside its
 * trigger, and hides it again when that collider leaves. The trigger callbacks set the animate
 * flag, and Update uses it to toggle the renderer on a frame counter.
 */
using UnityEngine;

[System.Serializable]
public class ShrinkerAnimation : MonoBehaviour
{

public int epilepsy_speed = 30;
private bool animate = false;
private int epilepsy_counter;
private bool swapper ;
 public void Start() {
	renderer.enabled=false;
 }
     public void OnTriggerEnter(Collider other) {
        if(other.tag == "Collecter")
	{
	   animate =true;
	}
     }
		   
     public void OnTriggerStay(Collider other) {
          if(other.tag == "Collecter")
	{
	   animate =true;
	}
     }

     public void OnTriggerExit(Collider other) {
          if(other.tag == "Collecter")
	{
	   animate =false;
	}
     }
     
     // Update is called once per frame
     public void Update ()
     {
	
	// The counter must exceed epilepsy_speed, so a speed of 30 toggles every 31 frames. swapper
	// starts false, so the first toggle keeps the renderer off and the second shows it.
	if (animate && epilepsy_counter > epilepsy_speed)
	{
		if (swapper)
			renderer.enabled = true;
		else
			renderer.enabled = false;
		swapper = !swapper;
		epilepsy_counter = 0;
	}
		
	if (!animate)
	{
		renderer.enabled = false;
	}

	// The counter also grows while not animating, so the first toggle after a "Collecter" enters
	// can happen on the very next frame.
	epilepsy_counter++;
     }
}
