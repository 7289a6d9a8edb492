/*
 * Button that plays a click sound and returns to the level_select scene, first storing a number
 * for the current scene's world under the "returned_from_game" key. Pressing Escape triggers the
 * same release handler from Update, and OnTouchHold makes Update show the pushed texture for one
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class split_main_menu_button : MonoBehaviour
{
    public Texture2D basic_tex;

    public Texture2D pushed_tex;

    private Vector3 orig_pos;

    private AudioClip click_fx;

    private int world_number;

    private string this_level_returned_text = "returned_from_game";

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
        // Escape is checked every frame, so it acts as a release even when the button is not
        // touched.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnMouseUp();
        }
    }

    public virtual void WorldAsNumber()
    {
        // Substrings are tested in a fixed order and the first match wins, so a name containing
        // "snow" gives 4; with no match, world_number keeps its previous value, initially 0.
        if (Application.loadedLevelName.Contains("sky"))
        {
            world_number = 1;
            return;
        }
        if (Application.loadedLevelName.Contains("green"))
        {
            world_number = 2;
            return;
        }
        if (Application.loadedLevelName.Contains("dusk"))
        {
            world_number = 3;
            return;
        }
        if (Application.loadedLevelName.Contains("snow"))
        {
            world_number = 4;
            return;
        }
        if (Application.loadedLevelName.Contains("mystery"))
        {
            world_number = 5;
        }
    }

    public virtual void OnMouseDown()
    {
    }

    public virtual void OnMouseUp()
    {
        AudioSource.PlayClipAtPoint(click_fx, new Vector3(0f, 0f, 0f));
        WorldAsNumber();
        PlayerPrefs.SetInt(this_level_returned_text, world_number);
        Application.LoadLevel("level_select");
    }

    public virtual void OnTouchHold()
    {
        touched_down = true;
    }

    public virtual void Main()
    {
    }
}
