/*
 * Spends stored orbs to unlock content when released. In the level_select scene it marks the world
 * item nearest the horizontal center unlocked for 8 orbs and reloads that scene; in other scenes
 * it takes 3 orbs and loads the next scene. Both paths add to a saved spend total. They send
 * handleAchievement to the Audio_init object the first time a level unlock, a world unlock, or a
 * spend above 29 happens. Flags restored in Start keep each achievement from firing again.
 */
using System;
using UnityEngine;

[Serializable]
public class unlock_button : MonoBehaviour
{
    private string orb_db = "total_orbs_colleced";

    private string unlock_text = "_unlocked";

    private string this_level_returned_text = "returned_from_game";

    private bool unlocking_world;

    private GameObject[] worlds;

    private GameObject selected_world;

    private AudioClip unlock_fx;

    private string level_unlocked = "a_level_unlocked";

    private bool a_level_unlocked;

    private string world_unlocked = "a_world_unlocked";

    private bool a_world_unlocked;

    private string spender = "a_spender";

    private bool a_spender;

    private int spend;

    private GameObject a_mana;

    /// <summary>
    /// Restores achievement state: the two unlock flags depend only on their keys existing, and
    /// spend is loaded here so OnMouseUp adds to the saved total rather than starting from 0.
    /// </summary>
    public virtual void check_achievements()
    {
        if (PlayerPrefs.HasKey(level_unlocked))
        {
            a_level_unlocked = true;
        }
        if (PlayerPrefs.HasKey(world_unlocked))
        {
            a_world_unlocked = true;
        }
        if (PlayerPrefs.HasKey(spender))
        {
            spend = PlayerPrefs.GetInt(spender);
            if (spend > 29)
            {
                a_spender = true;
            }
        }
    }

    public virtual void Start()
    {
        // The scene name fixes the mode once, at start; world items are collected only in
        // level_select.
        if (Application.loadedLevelName == "level_select")
        {
            unlocking_world = true;
            worlds = GameObject.FindGameObjectsWithTag("WorldItem");
        }
        check_achievements();
        a_mana = GameObject.Find("Audio_init");
        unlock_fx = Resources.Load("sounds/unlock") as AudioClip;
    }

    public virtual void seekselectedworld()
    {
        // Takes the world whose x lies strictly between -5 and 5; if several do, the last one in
        // the array wins, and if none does, selected_world keeps its previous value.
        foreach (GameObject world in worlds)
        {
            if (world.transform.position.x > -5f)
            {
                if (world.transform.position.x < 5f)
                {
                    selected_world = world;
                }
            }
        }
    }

    public virtual void OnMouseDown()
    {
    }

    public virtual void OnMouseUp()
    {
        // GetInt returns 0 when the orb key is missing.
        int orbs = PlayerPrefs.GetInt(orb_db);
        if (unlocking_world)
        {
            if (!a_world_unlocked)
            {
                a_world_unlocked = true;
                PlayerPrefs.SetInt(world_unlocked, 1);
                a_mana.SendMessage("handleAchievement", 15);
                Debug.Log("First world unlock used");
            }
            seekselectedworld();
            orbs -= 8;
            spend += 8;
            PlayerPrefs.SetInt(spender, spend);
            // Example: a saved spend of 24 plus 8 gives 32, above 29, so achievement 17 fires here
            // and the flag blocks repeats.
            if (!a_spender && spend > 29)
            {
                a_spender = true;
                a_mana.SendMessage("handleAchievement", 17);
                Debug.Log("Big spender");
            }
            PlayerPrefs.SetInt(orb_db, orbs);
            // Marks the selected world unlocked under its object name plus "_unlocked";
            // returned_from_game is reset to 0 before the scene reloads.
            PlayerPrefs.SetInt(selected_world.name + unlock_text, 1);
            PlayerPrefs.SetInt(this_level_returned_text, 0);
            AudioSource.PlayClipAtPoint(unlock_fx, new Vector3(0f, 0f, 0f));
            Application.LoadLevel(Application.loadedLevel);
            return;
        }
        if (!a_level_unlocked)
        {
            a_level_unlocked = true;
            PlayerPrefs.SetInt(level_unlocked, 1);
            a_mana.SendMessage("handleAchievement", 14);
            Debug.Log("First level unlock used");
        }
        // A level unlock costs 3, the same as the default unlock_amount in pause_skip_button.
        orbs -= 3;
        spend += 3;
        PlayerPrefs.SetInt(spender, spend);
        if (!a_spender && spend > 29)
        {
            a_spender = true;
            a_mana.SendMessage("handleAchievement", 17);
            Debug.Log("Big spender");
        }
        PlayerPrefs.SetInt(orb_db, orbs);
        AudioSource.PlayClipAtPoint(unlock_fx, new Vector3(0f, 0f, 0f));
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public virtual void Main()
    {
    }
}
