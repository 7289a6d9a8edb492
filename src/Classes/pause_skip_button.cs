/*
 * Pause-menu button whose release opens a skip-level panel built from prefabs, or loads the next
 * scene when final_skip is false. The first release builds the panel in init_skipmenu, and later
 * releases call show_skipmenu and hide the objects tagged PauseMenu. Both panel methods read the
 * orb total from PlayerPrefs and check whether the next level has a stored non-negative score.
 * From that they hide the message, price and button objects that do not apply. Update shows the
 * pushed texture only on frames where touched_down was set, then clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class pause_skip_button : MonoBehaviour
{
    /// <summary>
    /// Orbs the skip costs; compared against the stored orb total to choose which panel message and
    /// whether the unlock button stay visible.
    /// </summary>
    public int unlock_amount = 3;

    public GameObject skip_level_but;

    public Vector3 skip_level_but_pos;

    public GameObject cancel_but;

    public Vector3 cancel_but_pos;

    public GameObject skip_level_text;

    public Vector3 skip_level_text_pos;

    public GameObject not_enough_orbs_text;

    public Vector3 not_enough_orbs_text_pos;

    public GameObject already_unlocked_text;

    public Vector3 already_unlocked_text_pos;

    public GameObject skip_level_bg;

    public Vector3 skip_level_bg_pos;

    public GameObject mini_orb;

    public Vector3 mini_orb1_pos;

    public Vector3 mini_orb2_pos;

    public GameObject orb_price;

    public Vector3 orb_price_pos;

    public GameObject orb_amount;

    public Vector3 orb_amount_pos;

    public Texture2D basic_tex;

    public Texture2D pushed_tex;

    private Vector3 orig_pos;

    /// <summary>
    /// Starts true, so OnMouseUp opens the skip panel; when false, a release loads the next scene
    /// by build index instead.
    /// </summary>
    private bool final_skip = true;

    private Quaternion d_rotation = Quaternion.identity;

    /// <summary>
    /// Set after the first release builds the panel, so later releases re-show the existing
    /// instances instead of instantiating duplicates.
    /// </summary>
    private bool first_show;

    private GameObject[] gos_skip;

    private GameObject[] gos_menu;

    private string score_string = "_score";

    private string total_orbz = "total_orbs_colleced";

    private int orb_amount_int;

    private GameObject inited_orb_amount;

    /// <summary>
    /// Only ever set to true by isnextlevellocked, so once a check finds the next level locked it
    /// stays locked for this component's lifetime.
    /// </summary>
    private bool next_level_locked;

    private GameObject orb_price_show;

    private GameObject orb_icon_show;

    private bool touched_down;

    public virtual void isnextlevellocked()
    {
        // Treats the last two characters of the scene name as the level number, so a name ending
        // in "05" gives 5; int.Parse throws if those two characters are not digits.
        int level_number = int.Parse(Application.loadedLevelName.Substring(Application.loadedLevelName.Length - 2, 2));
        // For level numbers above 11 the check is skipped and the flag keeps its current value.
        if (level_number <= 11)
        {
            string next_level_key = Application.loadedLevelName.Substring(0, Application.loadedLevelName.Length - 2);
            level_number++;
            // Rebuilds a two-digit number: 5 becomes 6 and is padded to "06", while 9 becomes 10
            // with no padding, so a name ending in "05" yields the prefix plus "06_score".
            if (level_number < 10)
            {
                next_level_key += "0";
            }
            next_level_key += level_number;
            next_level_key += score_string;
            // The next level counts as locked when it has no stored score or a negative one.
            if (!PlayerPrefs.HasKey(next_level_key) || PlayerPrefs.GetInt(next_level_key) < 0)
            {
                next_level_locked = true;
            }
        }
    }

    public virtual void Start()
    {
        orig_pos = transform.position;
        // Panel parts are spawned with this rotation, so init_skipmenu depends on Start having run
        // first.
        d_rotation.eulerAngles = new Vector3(90f, -90f, 90f);
    }

    public virtual void Update()
    {
        if (touched_down)
        {
            // touched_down is cleared every frame, so the pushed texture shows only on frames
            // where it was set again before this Update.
            renderer.material.mainTexture = pushed_tex;
        }
        else
        {
            renderer.material.mainTexture = basic_tex;
        }
        touched_down = false;
    }

    public virtual void init_skipmenu()
    {
        // If the key is missing, orb_amount_int keeps its previous value, which starts at 0.
        if (PlayerPrefs.HasKey(total_orbz))
        {
            orb_amount_int = PlayerPrefs.GetInt(total_orbz);
        }
        Instantiate(skip_level_but, skip_level_but_pos, d_rotation);
        Instantiate(skip_level_text, skip_level_text_pos, d_rotation);
        Instantiate(not_enough_orbs_text, not_enough_orbs_text_pos, d_rotation);
        Instantiate(already_unlocked_text, already_unlocked_text_pos, d_rotation);
        Instantiate(skip_level_bg, skip_level_bg_pos, d_rotation);
        orb_icon_show = (GameObject)Instantiate(mini_orb, mini_orb1_pos, d_rotation);
        orb_icon_show.transform.localScale *= 0.8f;
        Instantiate(mini_orb, mini_orb2_pos, d_rotation);
        // The price and orb count objects use identity rotation rather than d_rotation.
        orb_price_show = (GameObject)Instantiate(orb_price, orb_price_pos, Quaternion.identity);
        Instantiate(orb_amount, orb_amount_pos, Quaternion.identity);
        // Looks up the clone by its instance name, which is why this has to follow the Instantiate
        // of orb_amount.
        inited_orb_amount = GameObject.Find("PrefabUnlockOrbAmount(Clone)");
        inited_orb_amount.GetComponent<TextMesh>().text = orb_amount_int.ToString();
        Instantiate(cancel_but, cancel_but_pos, d_rotation);
        // Tag lookups run after all instantiation so the arrays include the new panel objects that
        // carry the SkipMenu tag.
        gos_skip = GameObject.FindGameObjectsWithTag("SkipMenu");
        gos_menu = GameObject.FindGameObjectsWithTag("PauseMenu");
        isnextlevellocked();
        // Three outcomes: if the next level is already open, only the already-unlocked text shows;
        // if it is locked and orbs are short of unlock_amount (e.g. 2 < 3), only the
        // not-enough-orbs text shows; otherwise the unlock text, price and orb icon stay.
        if (!next_level_locked)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
        }
        else if (unlock_amount > orb_amount_int)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockAlready(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
        }
        else
        {
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            GameObject.Find("PrefabUnlockAlready(Clone)").active = false;
        }
        // The unlock button stays only when the next level is locked and the player has at least
        // unlock_amount orbs.
        if (unlock_amount > orb_amount_int || !next_level_locked)
        {
            GameObject.Find("PrefabUnlockButton(Clone)").active = false;
        }
    }

    public virtual void show_pausemenu()
    {
        // Relies on gos_menu having been filled by init_skipmenu.
        foreach (GameObject go in gos_menu)
        {
            go.active = true;
        }
    }

    public virtual void hide_pausemenu()
    {
        foreach (GameObject go in gos_menu)
        {
            go.active = false;
        }
    }

    public virtual void show_skipmenu()
    {
        // Reactivates every panel object first; GameObject.Find only returns active objects, so
        // the Find calls below depend on this.
        foreach (GameObject go in gos_skip)
        {
            go.active = true;
        }
        // Re-reads the orb total so the shown count and the affordability check reflect orbs spent
        // since the panel was built.
        if (PlayerPrefs.HasKey(total_orbz))
        {
            orb_amount_int = PlayerPrefs.GetInt(total_orbz);
        }
        inited_orb_amount.GetComponent<TextMesh>().text = orb_amount_int.ToString();
        // Same visibility rules as init_skipmenu, reusing the cached lock flag instead of checking
        // it again.
        if (!next_level_locked)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
        }
        else if (unlock_amount > orb_amount_int)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockAlready(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
        }
        else
        {
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            GameObject.Find("PrefabUnlockAlready(Clone)").active = false;
        }
        if (unlock_amount > orb_amount_int || !next_level_locked)
        {
            GameObject.Find("PrefabUnlockButton(Clone)").active = false;
        }
    }

    public virtual void hide_skipmenu()
    {
        foreach (GameObject go in gos_skip)
        {
            go.active = false;
        }
    }

    public virtual void OnMouseDown()
    {
    }

    public virtual void OnMouseUp()
    {
        if (!final_skip)
        {
            // Loads the scene that follows the current one in build order.
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else
        {
            // The first release only builds the panel and returns without calling hide_pausemenu;
            // later releases re-show the panel and hide the pause menu objects.
            if (!first_show)
            {
                init_skipmenu();
                first_show = true;
                return;
            }
            show_skipmenu();
            hide_pausemenu();
        }
    }

    public virtual void OnTouchHold()
    {
    }

    public virtual void Main()
    {
    }
}
