/*
 * Credits screen that rolls the objects tagged CreditsText upward and moves the assigned planes
 * along their forward axis. After the first touch drag, swipes drive the scroll instead, with
 * momentum that decays each frame. cumu_position tracks the scroll and is held between down_limit
 * and up_limit.
 */
using System;
using UnityEngine;

[Serializable]
public class Credits_control : MonoBehaviour
{
    public float roll_speed;

    public float swipe_speed;

    private GameObject[] movabletext_objects;

    public GameObject[] movableplane_object;

    public float up_limit;

    public float down_limit;

    private bool has_been_touched;

    private float position;

    private float cumu_position;

    private bool swiping;

    private float moved;

    public Credits_control()
    {
        roll_speed = 2f;
        swipe_speed = 2f;
        up_limit = 40f;
        down_limit = -160f;
    }

    public virtual void Start()
    {
        // This speeds up scaled time globally by 1.5, which also affects the auto-roll speed.
        Time.timeScale = 1.5f;
        movabletext_objects = GameObject.FindGameObjectsWithTag("CreditsText");
        // Screens narrower than 400 pixels get doubled swipe sensitivity.
        if (Screen.width < 400)
        {
            swipe_speed *= 2f;
        }
    }

    /// <summary>
    /// Touch input is sampled here and stored in position; Update applies and decays it.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // A new touch cancels any remaining momentum.
                position = 0;
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Once set, this flag is never cleared, so the automatic roll stops for good after
                // the first drag.
                has_been_touched = true;
                // deltaPosition.y is the finger's movement since the last frame; multiplying it by
                // swipe_speed sets the scroll step.
                moved = Input.GetTouch(0).deltaPosition.y * swipe_speed;
                position = moved;
            }
        }
    }

    public virtual void Update()
    {
        if (has_been_touched)
        {
            // The limits are checked before this frame's step is applied, so the scroll can
            // overshoot by one step. It is then put just inside the limit and stopped.
            if (cumu_position < down_limit)
            {
                cumu_position = down_limit + 0.1f;
                position = 0;
            }
            if (cumu_position > up_limit)
            {
                cumu_position = up_limit - 0.1f;
                position = 0;
            }
            // Positive position moves the text up and lowers cumu_position, so dragging up moves
            // toward down_limit.
            cumu_position -= position;
            foreach (GameObject text_object in movabletext_objects)
            {
                text_object.transform.Translate(0, position, 0);
            }
            foreach (GameObject plane_object in movableplane_object)
            {
                plane_object.transform.Translate(Vector3.forward * -position);
            }
            // Momentum decays by 0.11 per frame and snaps to 0 below 0.1; for example, 0.5 goes to
            // 0.39, 0.28, 0.17, 0.06 and then 0.
            if (position > 0.11f)
            {
                position -= 0.11f;
            }
            if (position < -0.11f)
            {
                position += 0.11f;
            }
            if (Mathf.Abs(position) < 0.1f)
            {
                position = 0;
            }
        }
        else
        {
            foreach (GameObject text_object in movabletext_objects)
            {
                text_object.transform.Translate(0, Time.deltaTime * roll_speed, 0);
            }
            foreach (GameObject plane_object in movableplane_object)
            {
                plane_object.transform.Translate(Vector3.forward * (-Time.deltaTime * roll_speed));
            }
            // The automatic roll also updates cumu_position, so the swipe limits start from where
            // the roll left off.
            cumu_position -= Time.deltaTime * roll_speed;
        }
    }

    public virtual void Main()
    {
    }
}
