/*
 * Spawns copies of the asteroid prefab at this object's position. Each copy is shifted by a random
 * x within ±20 and by pos_change along z, and spawns come every spawnTime plus up to one random
 * second.
 */
using System;
using UnityEngine;

[Serializable]
public class AsteroidEmitter : MonoBehaviour
{
    public float spawnTime;

    public float pos_change;

    public GameObject asteroid_object;

    private Quaternion d_rotation;

    private float next_fire;

    public AsteroidEmitter()
    {
        spawnTime = 5f;
        d_rotation = Quaternion.identity;
    }

    public virtual void Start()
    {
        next_fire = Time.time + spawnTime + UnityEngine.Random.value;
        d_rotation.eulerAngles = new Vector3(0, 90, 270);
        // The front emitter spawns one asteroid at once and then spawns less often. next_fire was
        // set before spawnTime grows by 2.2, so its first wait still uses the original interval.
        if (name == "asteroid_emitter_front")
        {
            UnityEngine.Object.Instantiate(asteroid_object, transform.position + new Vector3(20 - UnityEngine.Random.Range(0f, 40f), 0, pos_change), d_rotation);
            spawnTime += 2.2f;
        }
    }

    public virtual void Update()
    {
        if (Time.time > next_fire)
        {
            next_fire = Time.time + spawnTime + UnityEngine.Random.value;
            UnityEngine.Object.Instantiate(asteroid_object, transform.position + new Vector3(20 - UnityEngine.Random.Range(0f, 40f), 0, pos_change), d_rotation);
        }
    }

    public virtual void Main()
    {
    }
}
