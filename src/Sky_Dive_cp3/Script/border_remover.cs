/*
 * Destroys this object when the screen width-to-height ratio lies between 1.48 and 1.52, and sets
 * the main camera's aspect to 1.45 when the ratio is below 1.4.
 */
using UnityEngine;

public class border_remover : MonoBehaviour {

	public void Start()
    {
        float ratio = (float)Screen.width / Screen.height;
        if (((ratio < 1.52f) && (ratio > 1.48f)))
            Destroy(this.gameObject);
        if (ratio < 1.4f)
            Camera.main.aspect = 1.45f;
    }

}
