/*
 * Cloud that picks a random texture and scales its width with the matching entry in scales. It
 * drifts horizontally at a randomised speed and destroys itself once it passes x = ±45.
 */
using System;
using UnityEngine;

[Serializable]
public class CloudFront : MonoBehaviour
{
    public Texture2D[] sky_front_texs;

    public float[] scales;

    public bool start_from_right;

    public float movement_speed;

    public float movement_speed_random_factor;

    private Vector3 start_position;

    private float scale_value;

    private int randomed_value;

    public CloudFront()
    {
        start_from_right = true;
        movement_speed = 1.5f;
        movement_speed_random_factor = 0.5f;
    }

    public virtual void Start()
    {
        // The int overload of Random.Range excludes the upper bound, giving a valid texture index.
        randomed_value = UnityEngine.Random.Range(0, sky_front_texs.Length);
        renderer.material.mainTexture = sky_front_texs[randomed_value];
        // The same index is used for scales, so scales must be at least as long as sky_front_texs,
        // and its entries must line up with the textures.
        scale_value = scales[randomed_value];
        transform.localScale = new Vector3(scale_value, 1, 1);
        start_position = transform.position;
        // With the defaults the speed ends up between 1.5 and 2.0 units per second.
        movement_speed += movement_speed_random_factor * UnityEngine.Random.value;
    }

    public virtual void Update()
    {
        // The direction decides both the movement sign and which edge removes the cloud: leftward
        // clouds go past -45, rightward ones past 45.
        if (start_from_right)
        {
            transform.position = transform.position + new Vector3(-movement_speed * Time.deltaTime, 0, 0);
            if (transform.position.x < -45)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
        else
        {
            transform.position = transform.position + new Vector3(movement_speed * Time.deltaTime, 0, 0);
            if (transform.position.x > 45)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void Main()
    {
    }
}
