/*
 * Button that plays a click and loads the next scene by build index. On scenes whose names contain
 * "12" but not "mystery", it instead returns to level_select after adjusting two stored swype
 * values.
 */
using System;
using UnityEngine;

[Serializable]
public class split_next_level_button : MonoBehaviour
{
    public Texture2D basic_tex;

    public Texture2D pushed_tex;

    private Vector3 orig_pos;

    private AudioClip click_fx;

    private bool touched_down;

    private string swype_db_string = "swype_position";

    private string swype_db_string2 = "swype_position2";

    private string this_level_returned_text = "returned_from_game";

    private int swype_int;

    private float swype_float;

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
        // Contains matches "12" anywhere in the scene name, not only as a level suffix.
        if (Application.loadedLevelName.Contains("12") && !Application.loadedLevelName.Contains("mystery"))
        {
            AudioSource.PlayClipAtPoint(click_fx, new Vector3(0f, 0f, 0f));
            // Shifts the stored float down by 40 and the stored int down by 1; GetFloat and GetInt
            // return 0 for missing keys, so first use gives -40 and -1.
            swype_float = PlayerPrefs.GetFloat(swype_db_string);
            swype_float -= 40f;
            PlayerPrefs.SetFloat(swype_db_string, swype_float);
            swype_int = PlayerPrefs.GetInt(swype_db_string2);
            swype_int--;
            PlayerPrefs.SetInt(swype_db_string2, swype_int);
            // Stores 0 under the returned-from-game key, whereas the main menu button stores a
            // world number there.
            PlayerPrefs.SetInt(this_level_returned_text, 0);
            Application.LoadLevel("level_select");
            return;
        }
        AudioSource.PlayClipAtPoint(click_fx, new Vector3(0f, 0f, 0f));
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public virtual void OnTouchHold()
    {
        touched_down = true;
    }

    public virtual void Main()
    {
    }
}
