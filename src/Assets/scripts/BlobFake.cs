/*
 * Decorative blob with a random skin. In first_mode it stays kinematic and grows from a tiny scale
 * until its x scale reaches 0.49. Otherwise it is moved horizontally toward the band around x = 0.
 * In both modes it is frozen and hidden once it falls below death_pos.
 */
using System;
using UnityEngine;

[Serializable]
public class BlobFake : MonoBehaviour
{
    public Texture2D[] fake_skins;

    public bool first_mode;

    public float death_pos;

    private Vector3 sta_pos;

    private Vector3 fall_movement;

    public BlobFake()
    {
        first_mode = true;
        death_pos = -12f;
        fall_movement = new Vector3(-1, 0, 0);
    }

    public virtual void Start()
    {
        sta_pos = transform.position;
        renderer.material.mainTexture = fake_skins[UnityEngine.Random.Range(0, fake_skins.Length)];
        if (first_mode)
        {
            rigidbody.isKinematic = true;
            transform.localScale = new Vector3(0.0049f, 1, 0.0042f);
        }
    }

    public virtual void FixedUpdate()
    {
        if (first_mode)
        {
            if (transform.localScale.x < 0.49f)
            {
                // Growth is 0.11 per second on x and z, so going from 0.0049 to 0.49 takes about
                // 4.4 seconds.
                transform.localScale = transform.localScale + new Vector3(0.11f, 0, 0.11f) * Time.deltaTime;
            }
        }
        else
        {
            // fall_movement points along -x. Subtracting it therefore moves the blob right, and
            // adding it moves it left, so either branch pulls it toward the band -0.1..0.1 at 6.1
            // units per second.
            if (transform.position.x < -0.1f)
            {
                rigidbody.MovePosition(rigidbody.position - fall_movement * Time.deltaTime * 6.1f);
            }
            if (transform.position.x > 0.1f)
            {
                rigidbody.MovePosition(rigidbody.position + fall_movement * Time.deltaTime * 6.1f);
            }
        }
        if (transform.position.y < death_pos)
        {
            // The object is hidden and frozen rather than destroyed, so it stays in the scene.
            rigidbody.isKinematic = true;
            renderer.enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
