/*
 * Button that plays a click sound on release and reloads the current scene by its build index.
 * OnTouchHold sets a flag that Update turns into the pushed texture for that frame before clearing
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class split_replay_button : MonoBehaviour
{
    public Texture2D basic_tex;

    public Texture2D pushed_tex;

    private Vector3 orig_pos;

    private AudioClip click_fx;

    private bool touched_down;

    public virtual void Start()
    {
        orig_pos = transform.position;
        click_fx = Resources.Load("sounds/menu_click") as AudioClip;
    }

    public virtual void Update()
    {
        if (touched_down)
        {
            renderer.material.mainTexture = pushed_tex;
        }
        else
        {
            renderer.material.mainTexture = basic_tex;
        }
        touched_down = false;
    }

    public virtual void OnMouseDown()
    {
    }

    public virtual void OnMouseUp()
    {
        AudioSource.PlayClipAtPoint(click_fx, new Vector3(0f, 0f, 0f));
        // Reloading by index restarts the level from its initial scene state.
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void OnTouchHold()
    {
        touched_down = true;
    }

    public virtual void Main()
    {
    }
}
