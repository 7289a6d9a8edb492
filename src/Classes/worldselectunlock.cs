/*
 * Opens an unlock-world panel when its world object is released. Start caches the stored orb total
 * and whether a "<prefix>_canbeunlocked" key exists for this object's name. The first release
 * instantiates the panel prefabs in init_worldskipmenu and sets visibility. Later releases call
 * show_worldskipmenu, which reactivates the tagged panel objects and applies the same rules.
 * Unlike the pause skip panel, the orb shortage is checked before the prerequisite, so a player
 * short of 8 orbs sees the shortage message even when the earlier world is incomplete.
 */
using System;
using UnityEngine;

[Serializable]
public class worldselectunlock : MonoBehaviour
{
    public GameObject skip_level_but;

    public Vector3 skip_level_but_pos;

    public GameObject cancel_but;

    public Vector3 cancel_but_pos;

    public GameObject skip_level_text;

    public Vector3 skip_level_text_pos;

    public GameObject not_enough_orbs_text;

    public Vector3 not_enough_orbs_text_pos;

    public GameObject earlier_not_unlocked;

    public Vector3 earlier_not_unlocked_pos;

    public GameObject skip_level_bg;

    public Vector3 skip_level_bg_pos;

    public GameObject mini_orb;

    public Vector3 mini_orb1_pos;

    public Vector3 mini_orb2_pos;

    public GameObject orb_price;

    public Vector3 orb_price_pos;

    public GameObject orb_amount;

    public Vector3 orb_amount_pos;

    private float hold_time;

    private int last_frame;

    private int frame_counted;

    private int timer_show_step = 1;

    /// <summary>
    /// Cost of a world unlock; the shortage text set in init_worldskipmenu spells out the same 8.
    /// </summary>
    private int unlock_amount = 8;

    private string unlock_text = "_unlocked";

    private string canbeunlocked_text = "_canbeunlocked";

    private string orb_string = "total_orbs_colleced";

    /// <summary>
    /// Read once in Start, so both panel methods use the total from scene start.
    /// </summary>
    private int usable_orbs;

    private GameObject text_counter;

    /// <summary>
    /// Set after the first release so the panel prefabs are instantiated only once.
    /// </summary>
    private bool first_show;

    private Quaternion d_rotation = Quaternion.identity;

    private GameObject[] gos_skip;

    private GameObject orb_price_show;

    private GameObject orb_icon_show;

    private GameObject orb_icon_show2;

    private GameObject orb_amount_mesh;

    /// <summary>
    /// True when the prerequisite key for this world exists; its stored value is not read.
    /// </summary>
    private bool previous_world_completed;

    public virtual void Start()
    {
        if (PlayerPrefs.HasKey(orb_string))
        {
            usable_orbs = PlayerPrefs.GetInt(orb_string);
        }
        // Panel parts spawn with this rotation, so Start must run before init_worldskipmenu.
        d_rotation.eulerAngles = new Vector3(90f, -90f, 90f);
        // Uses the object's name up to its first underscore, so "abc_1" checks
        // "abc_canbeunlocked"; a name with no underscore makes IndexOf return -1 and Substring
        // throw.
        if (PlayerPrefs.HasKey(name.Substring(0, name.IndexOf("_")) + canbeunlocked_text))
        {
            previous_world_completed = true;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void init_worldskipmenu()
    {
        Instantiate(skip_level_but, skip_level_but_pos, d_rotation);
        Instantiate(skip_level_text, skip_level_text_pos, d_rotation);
        Instantiate(not_enough_orbs_text, not_enough_orbs_text_pos, d_rotation);
        Instantiate(earlier_not_unlocked, earlier_not_unlocked_pos, d_rotation);
        Instantiate(skip_level_bg, skip_level_bg_pos, d_rotation);
        orb_icon_show = (GameObject)Instantiate(mini_orb, mini_orb1_pos, d_rotation);
        orb_icon_show2 = (GameObject)Instantiate(mini_orb, mini_orb2_pos, d_rotation);
        orb_price_show = (GameObject)Instantiate(orb_price, orb_price_pos, Quaternion.identity);
        orb_amount_mesh = (GameObject)Instantiate(orb_amount, orb_amount_pos, Quaternion.identity);
        // Finds the count text by its clone name, so this must follow the Instantiate above;
        // orb_amount_mesh holds that same object.
        GameObject.Find("PrefabUnlockOrbAmount(Clone)").GetComponent<TextMesh>().text = usable_orbs.ToString();
        Instantiate(cancel_but, cancel_but_pos, d_rotation);
        // Collected after instantiation so the new panel objects tagged SkipMenu are included.
        gos_skip = GameObject.FindGameObjectsWithTag("SkipMenu");
        // Three outcomes: with fewer than 8 orbs (e.g. 5), only the not-enough-orbs text shows;
        // with enough orbs but no prerequisite key, only the earlier-levels text shows; otherwise
        // the unlock text, price and orb icon stay.
        if (unlock_amount > usable_orbs)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockLevelsBeforeWorld(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
            // In the shortage case the count text becomes a fixed message, shrinks to 0.8 scale
            // and moves 6 units left, and the second orb icon moves 5.5 left; these changes
            // persist on the same instances when the panel is re-shown.
            orb_amount_mesh.GetComponent<TextMesh>().text = "x8 required!";
            orb_amount_mesh.transform.localScale *= 0.8f;
            Vector3 amount_pos = orb_amount_mesh.transform.position;
            amount_pos.x -= 6f;
            orb_amount_mesh.transform.position = amount_pos;
            Vector3 icon_pos = orb_icon_show2.transform.position;
            icon_pos.x -= 5.5f;
            orb_icon_show2.transform.position = icon_pos;
        }
        else if (!previous_world_completed)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
        }
        else
        {
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            GameObject.Find("PrefabUnlockLevelsBeforeWorld(Clone)").active = false;
        }
        // The unlock button stays only when the player has at least 8 orbs and the prerequisite
        // key exists.
        if (unlock_amount > usable_orbs || !previous_world_completed)
        {
            GameObject.Find("PrefabUnlockButton(Clone)").active = false;
        }
    }

    public virtual void show_worldskipmenu()
    {
        // Reactivates every panel object first, since GameObject.Find below only returns active
        // objects.
        foreach (GameObject go in gos_skip)
        {
            go.active = true;
        }
        // Applies the init rules again with the cached orb total and prerequisite flag; the
        // shortage text and offsets set at init are not repeated because they persist.
        if (unlock_amount > usable_orbs)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockLevelsBeforeWorld(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
        }
        else if (!previous_world_completed)
        {
            GameObject.Find("PrefabUnlockLevelText(Clone)").active = false;
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            orb_icon_show.active = false;
            orb_price_show.active = false;
        }
        else
        {
            GameObject.Find("PrefabUnlockNoOrbs(Clone)").active = false;
            GameObject.Find("PrefabUnlockLevelsBeforeWorld(Clone)").active = false;
        }
        if (unlock_amount > usable_orbs || !previous_world_completed)
        {
            GameObject.Find("PrefabUnlockButton(Clone)").active = false;
        }
    }

    public virtual void hide_worldskipmenu()
    {
        foreach (GameObject go in gos_skip)
        {
            go.active = false;
        }
    }

    public virtual void OnMouseOver()
    {
    }

    public virtual void OnMouseDown()
    {
    }

    public virtual void OnMouseUp()
    {
        // The first release builds the panel and later ones re-show it; hiding is left to
        // hide_worldskipmenu.
        if (!first_show)
        {
            init_worldskipmenu();
            first_show = true;
            return;
        }
        show_worldskipmenu();
    }

    public virtual void Main()
    {
    }
}
