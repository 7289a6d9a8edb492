using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class unlock_world_instead_of_level : MonoBehaviour
{
    public Texture2D unlock_world_text;

    public virtual void Start()
    {
        if (Application.loadedLevelName == "level_select")
        {
            renderer.material.mainTexture = unlock_world_text;
            float num = 1.76f;
            Vector3 vector = transform.localScale;
            float num2 = num;
            vector.x = num2;
            Vector3 vector2 = vector;
            transform.localScale = vector2;
        }
    }

    public virtual void Main()
    {
    }
}
