/*
 * Swings the object about Z between default_rotate and target_rotate at rotate_speed degrees per
 * second. Which end it heads for depends on whether a key is held. With default_off set, holding a
 * key moves it to the target and releasing it returns it to the default; clearing default_off
 * swaps the two. Start snaps it to the default angle and records the direction of travel.
 */
using UnityEngine;

[System.Serializable]
public class RotateBlock : MonoBehaviour
{
        public float current_rotation = 4;
        public float default_rotate = 10;
        public float target_rotate = 70;
        public float rotate_speed = 20;
        public bool default_off = true;
        private bool is_nega;

	// Use this for initialization
	public void Start ()
	{
		
                current_rotation = default_rotate;
                transform.eulerAngles = new Vector3(0,0,current_rotation);
                // is_nega means the target lies at or below the default, so reaching the target
                // means decreasing the angle. For example, with a default of 10, a target of 70
                // and a speed of 20, is_nega is false and the block takes 3 s to reach 70.
                if (default_rotate >= target_rotate)
                is_nega = true;
                else
                is_nega = false;

               
	}
	

	public void rotate_to_default()
	{
        if(is_nega)
        {
            // The bound is checked before the step, so the angle can pass its limit by up to one
            // frame's step and then stops changing.
            if (current_rotation < default_rotate)
            {

                current_rotation += rotate_speed * Time.deltaTime;
                transform.eulerAngles = new Vector3(0,0,current_rotation);

            }


        }
        else
        {
            if (current_rotation > default_rotate)
            {

                current_rotation -= rotate_speed * Time.deltaTime;
                transform.eulerAngles = new Vector3(0,0,current_rotation);

            }

        }
	}

	public void rotate_to_target()
	{
        if (is_nega)
        {
            if (current_rotation > target_rotate)
            {

                current_rotation -= rotate_speed * Time.deltaTime;
                transform.eulerAngles = new Vector3(0,0,current_rotation);

            }


        }
        else
        {
            if (current_rotation < target_rotate)
            {

                current_rotation += rotate_speed * Time.deltaTime;
                transform.eulerAngles = new Vector3(0,0,current_rotation);

            }

        }
	}
	
	// Update is called once per frame
	public void Update ()
	{
        // A step is taken every frame, either toward one end or the other, and it is frame-rate
        // independent through Time.deltaTime.
        if (Input.anyKey)
        {
           
            if (!default_off)
                rotate_to_default();
            else
                rotate_to_target();
                
        }
        else
        {
            
            if (default_off)
                rotate_to_default();
            else
                rotate_to_target();
                
        }
	}
}
