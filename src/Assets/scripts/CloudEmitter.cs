/*
 * Fills the sky at start with start_clouds clouds scattered to the left of the emitter. After that
 * it spawns one cloud at the emitter's x every spawnTime plus up to one random second, at a random
 * height of 0 to 20 units.
 */
using System;
using UnityEngine;

[Serializable]
public class CloudEmitter : MonoBehaviour
{
    public float spawnTime;

    public float pos_change;

    public GameObject cloud_object;

    public int start_clouds;

    private Quaternion d_rotation;

    private float next_fire;

    private int inited_clouds;

    public CloudEmitter()
    {
        spawnTime = 3f;
        start_clouds = 4;
        d_rotation = Quaternion.identity;
    }

    public virtual void Start()
    {
        next_fire = Time.time + spawnTime;
        d_rotation.eulerAngles = new Vector3(90, -90, 90);
        // The counter is a field that starts at 0, so this loop spawns exactly start_clouds clouds
        // once.
        for (; inited_clouds < start_clouds; inited_clouds++)
        {
            // Initial clouds are placed up to 45 units to the left, so the sky is already
            // populated instead of waiting for spawns.
            UnityEngine.Object.Instantiate(cloud_object, transform.position + new Vector3(0 - UnityEngine.Random.Range(0f, 45f), UnityEngine.Random.Range(0f, 20f), pos_change), d_rotation);
        }
    }

    public virtual void Update()
    {
        if (Time.time > next_fire)
        {
            // The random extra second keeps the spawns from arriving at an even rhythm.
            next_fire = Time.time + spawnTime + UnityEngine.Random.value;
            UnityEngine.Object.Instantiate(cloud_object, transform.position + new Vector3(0, UnityEngine.Random.Range(0f, 20f), pos_change), d_rotation);
        }
    }

    public virtual void Main()
    {
    }
}
