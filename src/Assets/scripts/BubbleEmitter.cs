/*
 * Spawns one bubble at start and then another every spawnTime seconds. Each bubble appears
 * pos_change units above the emitter with a fixed rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class BubbleEmitter : MonoBehaviour
{
    public float spawnTime;

    public float pos_change;

    public GameObject bubble_object;

    private Quaternion d_rotation;

    private float next_bubble;

    public BubbleEmitter()
    {
        spawnTime = 3f;
        pos_change = 2f;
        d_rotation = Quaternion.identity;
    }

    public virtual void Start()
    {
        next_bubble = Time.time + spawnTime;
        // The rotation is set here, before the first spawn, so every bubble shares the same
        // orientation.
        d_rotation.eulerAngles = new Vector3(90, -90, 90);
        UnityEngine.Object.Instantiate(bubble_object, transform.position + new Vector3(0, pos_change, 0), d_rotation);
    }

    public virtual void Update()
    {
        if (Time.time > next_bubble)
        {
            // The timer restarts from the current time, not from the previous deadline, so frame
            // timing can make the gaps slightly longer than spawnTime.
            next_bubble = Time.time + spawnTime;
            UnityEngine.Object.Instantiate(bubble_object, transform.position + new Vector3(0, pos_change, 0), d_rotation);
        }
    }

    public virtual void Main()
    {
    }
}
