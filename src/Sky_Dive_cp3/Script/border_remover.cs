using UnityEngine;
using UnityScript.Lang;

public class border_remover : MonoBehaviour {

	public void Start()
    {
        float ratio = (UnityBuiltins.parseFloat(Screen.width) / UnityBuiltins.parseFloat(Screen.height));
        if (((ratio < 1.52f) && (ratio > 1.48f)))
            Destroy(this.gameObject);
        if (ratio < 1.4f)
            Camera.main.aspect = 1.45f;
    }

}
