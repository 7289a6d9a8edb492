using UnityEngine;

[System.Serializable]
public class OrbAnimate : MonoBehaviour
{
	// Update is called once per frame
	public void Update ()
	{
        // Degrees per second in local space: one about up, two about forward.
        transform.Rotate(Vector3.up * Time.deltaTime);
        transform.Rotate(Vector3.forward * 2 * Time.deltaTime);
    }
    }
