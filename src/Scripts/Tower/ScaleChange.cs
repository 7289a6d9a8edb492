/*
 * Grows or shrinks the object uniformly between min and its starting X scale, depending on whether
 * a key is held and on starts_maxed. The change eases through a smoothstep curve. While growing,
 * it pushes nearby rigidbodies outward. After each push, further pushes are held off for
 * explosion_timeout seconds. FixedUpdate computes change_value before calling downSize or upSize,
 * which both read it.
 */
using UnityEngine;

[System.Serializable]
public class ScaleChange : MonoBehaviour
{
	public float max = 4;
	public float min = 2;
	public float current = 4;
	public float scale_speed = 2;
        private float explosion_radius ;
	public float explosion_power = 1700;
	public float scale_factor = 0.05f;
	public bool starts_maxed = true;
	
	private bool applied = false;
	private float explosion_reset_time ;
	private float explosion_timeout = 1.3f;
	
	
	private Vector3 orig_position ;
	private Vector3 orig_scale ;
	
	private float change_value;
	
	private float herm_value;
	
	public float smooth = 0.5f;

	// Use this for initialization
	public void Start ()
	{
		
		
		orig_position = transform.position;
		orig_scale = transform.localScale;
		
		// The inspector values of max and current are overwritten by the starting X scale. Its
		// reach for pushing bodies is then max minus min.
		max = transform.localScale.x;
		current = transform.localScale.x;
		
		explosion_radius = max;
	}
	
        /// <summary>
        /// Smoothstep easing: an input of 0.75 gives 0.75 × 0.75 × 1.5 = 0.84375.
        /// </summary>
        public float Hermite(float start, float end, float value)
        {
            return Mathf.Lerp(start, end, value * value * (3.0f - 2.0f * value));
        }
	
	public void downSize()
	{
		if(current > min){
			
			current-=change_value;
			
			// current is mapped to a 0–1 fraction, eased, and mapped back. With min 2 and max 4,
			// current 3.5 gives a fraction of 0.75, eased to 0.84375, for a scale of 3.6875. The
			// check comes before the step, so current can pass the bound by one change_value.
			herm_value = min + Hermite(0,1, (current - min) / (max - min)) * (max - min);
			
			transform.localScale = new Vector3(herm_value,herm_value,herm_value);
		}
	}
	
	
	public void upSize()
	{
		if(current < max){
			
			current+=change_value;
			
			
			herm_value = min + Hermite(0,1, (current - min) / (max - min)) * (max - min);
			
			transform.localScale = new Vector3(herm_value,herm_value,herm_value);
			
            // The first rigidbody found sets applied, but the loop keeps going, so every body in
            // range in this same call is pushed. The flag only blocks later calls until
            // explosion_reset_time passes.
            if (!applied)
            {
                Vector3 position = transform.position;

                Collider[] colliders = Physics.OverlapSphere(position, explosion_radius - min);
                foreach(Collider collider in colliders) {
                    if (!collider)
                {
                    continue;
                }
                
                if (collider.rigidbody)
                {
                    applied = true;
                    explosion_reset_time = Time.time + explosion_timeout;
                    Debug.Log(collider.rigidbody.velocity.y);
                    // A body that is falling and sits below the centre has its vertical velocity
                    // reversed and cut to a quarter, so a velocity of -8 becomes 2.
                    if (collider.rigidbody.velocity.y < 0 && collider.rigidbody.position.y < position.y)
                    {
                        Vector3 vel = collider.rigidbody.velocity;//its a mutating function <_<
                        vel.y *= -0.25f;
                        collider.rigidbody.velocity = vel;
                    }

                    // The push weakens as the object grows: at a current of 3 the factor is 1 / 2
                    // × 1700 = 850.
                    collider.rigidbody.AddExplosionForce(((1.0f / (current - 1f)) * explosion_power), position, explosion_radius - min, 2.0f);
                }
                }
                
			}
		}
	}


    public void FixedUpdate()
    {
	
	// This is the fixed timestep times scale_speed. It must be set before the size methods run
	// this step.
	change_value = scale_speed * Time.deltaTime;
	
	
	if(applied)
		if(explosion_reset_time < Time.time){
			
			applied = false;
		}
        if (Input.anyKey)
        {
            if (starts_maxed)
                downSize();
            else
                upSize();
        }
        else
        {
            if (starts_maxed)
                upSize();
            else
                downSize();
        }

    }
}
