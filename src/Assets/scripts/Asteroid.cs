/*
 * Gives the asteroid a random texture from the array and randomises its speed and spin. It then
 * drifts downward with a random sideways slant while rotating, and destroys itself once it falls
 * below y -40.
 */
using System;
using UnityEngine;

[Serializable]
public class Asteroid : MonoBehaviour
{
    public Texture2D[] asteroid_texs;

    public float movement_speed;

    public float movement_speed_random_factor;

    public float rotate_speed;

    public float rotate_speed_speed_random_factor;

    private Vector3 start_position;

    private int randomed_value;

    private Vector3 mov_vector;

    public Asteroid()
    {
        movement_speed = 1.5f;
        movement_speed_random_factor = 0.5f;
        rotate_speed = 1.5f;
        rotate_speed_speed_random_factor = 0.5f;
    }

    public virtual void Start()
    {
        // The int overload of Random.Range excludes its upper bound, so the index stays inside a
        // non-empty array.
        randomed_value = UnityEngine.Random.Range(0, asteroid_texs.Length);
        renderer.material.mainTexture = asteroid_texs[randomed_value];
        start_position = transform.position;
        // With the defaults the speed ends up between 1.5 and 2.0.
        movement_speed += movement_speed_random_factor * UnityEngine.Random.value;
        // The spin becomes a random value between -rotate_speed and +rotate_speed, so the
        // direction of rotation varies between asteroids.
        rotate_speed *= 2 * (UnityEngine.Random.value - 0.5f);
        // The x drift lies in [-1.5, 1.5]. Update subtracts this vector, so a positive y component
        // moves the asteroid down.
        mov_vector = new Vector3(3 * (UnityEngine.Random.value - 0.5f), movement_speed, 0);
    }

    public virtual void Update()
    {
        transform.position = transform.position - Time.deltaTime * mov_vector;
        transform.Rotate(Vector3.up * (Time.deltaTime * rotate_speed));
        if (transform.position.y < -40)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
