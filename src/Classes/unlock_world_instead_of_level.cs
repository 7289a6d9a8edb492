/*
 * Only in the level_select scene, replaces the material texture with unlock_world_text and sets
 * the x scale to 1.76, leaving y and z unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class unlock_world_instead_of_level : MonoBehaviour
{
    public Texture2D unlock_world_text;

    public virtual void Start()
    {
        if (Application.loadedLevelName == "level_select")
        {
            renderer.material.mainTexture = unlock_world_text;
            Vector3 scale = transform.localScale;
            scale.x = 1.76f;
            transform.localScale = scale;
        }
    }

    public virtual void Main()
    {
    }
}
