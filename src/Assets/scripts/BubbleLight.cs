/*
 * Bubble that rises, captures the first object tagged "Collecter" it touches, and keeps rising
 * with it held kinematic at its centre. Once release_time has passed, any key bursts it, frees the
 * follower and spawns burst_object. A "Destroyer" contact frees the follower and removes the
 * bubble without a burst.
 */
using System;
using UnityEngine;

[Serializable]
public class BubbleLight : MonoBehaviour
{
    public bool released;

    public bool alive;

    public float release_time;

    private GameObject follower;

    public float movement_speed;

    private Vector3 original_position;

    private float earliest_exit_time;

    public GameObject burst_object;

    private Quaternion d_rotation;

    public BubbleLight()
    {
        alive = true;
        release_time = 1.5f;
        movement_speed = 1f;
        d_rotation = Quaternion.identity;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // The released flag limits capture to one object; further collector contacts do nothing.
        if (other.tag == "Collecter" && !released)
        {
            released = true;
            // Velocities are cleared before the body is made kinematic, so the follower starts
            // from rest once freed.
            other.rigidbody.velocity = Vector3.zero;
            other.rigidbody.angularVelocity = Vector3.zero;
            other.rigidbody.isKinematic = true;
            other.transform.position = transform.position;
            follower = other.gameObject;
            // A capture at 10 s allows a key-press burst only after 11.5 s.
            earliest_exit_time = Time.time + release_time;
        }
        if (other.tag == "Destroyer")
        {
            alive = false;
            // The follower is returned to physics before the bubble is destroyed, so it does not
            // stay frozen.
            if (follower != null && follower.rigidbody.isKinematic)
            {
                follower.rigidbody.isKinematic = false;
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Start()
    {
        original_position = transform.position;
        d_rotation.eulerAngles = new Vector3(90, -90, 90);
    }

    public virtual void Update()
    {
        // If the follower has become non-kinematic while attached, the bubble bursts immediately
        // rather than carrying a free body.
        if (follower != null && !follower.rigidbody.isKinematic)
        {
            follower = null;
            UnityEngine.Object.Instantiate(burst_object, transform.position, d_rotation);
            UnityEngine.Object.Destroy(gameObject);
        }
        if (released)
        {
            // After capture the bubble keeps rising at the same speed. The follower moves by the
            // same amount each frame, so it stays centred.
            transform.position = transform.position + new Vector3(0, movement_speed * Time.deltaTime, 0);
            if (alive && follower != null)
            {
                follower.transform.position = follower.transform.position + new Vector3(0, movement_speed * Time.deltaTime, 0);
            }
            // A burst needs a key held, the bubble still alive, and the release delay passed.
            if (Input.anyKey && alive && earliest_exit_time < Time.time)
            {
                alive = false;
                if (follower != null)
                {
                    follower.rigidbody.isKinematic = false;
                }
                follower = null;
                UnityEngine.Object.Instantiate(burst_object, transform.position, d_rotation);
                UnityEngine.Object.Destroy(gameObject);
            }
        }
        else
        {
            // Before capture the bubble rises at movement_speed, the same rate it keeps after
            // capture.
            transform.position = transform.position + new Vector3(0, movement_speed * Time.deltaTime, 0);
        }
    }

    public virtual void Main()
    {
    }
}
