/*
 * Finishes a level. It rates the attempt time as one to three stars and records the best stars,
 * best time and death count in PlayerPrefs under keys built from the scene name. It then unlocks
 * the next level or the next world and sends the star total to an Audio_init object if one exists.
 * Last, it spawns the result buttons, the star objects and the text meshes for time and deaths.
 * setDeads and time_attemp have to be set before levelDone runs, since levelDone reads both.
 */
using System;
using UnityEngine;

[Serializable]
public class split_menu : MonoBehaviour
{
    public float time_attemp;

    public float three_star_time = 10f;

    public float two_star_time = 20f;

    public GameObject next_level_but;

    public Vector3 next_level_but_pos;

    public GameObject replay_but;

    public Vector3 replay_but_pos;

    public GameObject main_menu_but;

    public Vector3 main_menu_but_pos;

    public GameObject star;

    public Vector3 star1_pos;

    public Vector3 star2_pos;

    public Vector3 star3_pos;

    public GameObject time_text;

    public Vector3 time_text_pos;

    public GameObject deads_text;

    public Vector3 deads_text_pos;

    private int deads;

    private Quaternion d_rotation = Quaternion.identity;

    private string score_string = "_score";

    private string best_time_string = "BestTime";

    private string deads_string = "_rips";

    private string canbeunlocked_text = "_canbeunlocked";

    private string[] world_names = new string[] { "Sky", "Green", "Dusk", "Snow", "Mystery" };

    public virtual void setDeads(int count)
    {
        deads = count;
    }

    /// <summary>
    /// Lower times earn more stars: with the defaults, 8 s gives 3, 15 s gives 2 and 25 s gives 1.
    /// A time exactly on a limit gets the better rating.
    /// </summary>
    private int stars_for_time()
    {
        if (time_attemp <= three_star_time)
        {
            return 3;
        }
        if (time_attemp <= two_star_time)
        {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// Expects the scene name to end in a two-digit level number. If those two characters are not
    /// digits, int.Parse throws.
    /// </summary>
    private void open_next_level(string level)
    {
        int level_number = int.Parse(level.Substring(level.Length - 2, 2));
        string level_prefix = level.Substring(0, level.Length - 2);
        // Levels 01 to 11 open the next level. For "level_sky_05" the key is "level_sky_06_score",
        // set to 0 only when it is missing or negative, so an earned score is never lowered.
        if (level_number < 12)
        {
            string next_level_key = level_prefix + (level_number + 1).ToString("00") + score_string;
            if (!PlayerPrefs.HasKey(next_level_key) || PlayerPrefs.GetInt(next_level_key) < 0)
            {
                PlayerPrefs.SetInt(next_level_key, 0);
            }
            return;
        }
        // Level 12 and above flags the following world as unlockable. For example, a name
        // containing "sky" sets "WorldGreen_canbeunlocked" to 1. The loop stops one short of the
        // end, so Mystery has no following world.
        for (int i = 0; i < world_names.Length - 1; i++)
        {
            if (level.Contains(world_names[i].ToLower()))
            {
                PlayerPrefs.SetInt("World" + world_names[i + 1] + canbeunlocked_text, 1);
            }
        }
    }

    /// <summary>
    /// Sums the stored stars of levels 01 to 12 in each of the five worlds, reading keys such as
    /// "level_dusk_07_score". Scenes named in another form are never counted. A missing key reads
    /// as 0, and unlocked but unplayed levels hold 0, so neither adds anything.
    /// </summary>
    private long total_stars()
    {
        long total = 0;
        foreach (string world in world_names)
        {
            for (int i = 1; i < 13; i++)
            {
                string score_key = "level_" + world.ToLower() + "_" + i.ToString("00") + score_string;
                if (PlayerPrefs.GetInt(score_key) > 0)
                {
                    total += PlayerPrefs.GetInt(score_key);
                }
            }
        }
        return total;
    }

    public virtual void levelDone()
    {
        string level = Application.loadedLevelName;
        int stars = stars_for_time();
        // Keeps the highest star count ever earned, so a slower replay never lowers it.
        if (!PlayerPrefs.HasKey(level + score_string) || PlayerPrefs.GetInt(level + score_string) < stars)
        {
            PlayerPrefs.SetInt(level + score_string, stars);
        }
        // Keeps the lowest time, unlike the death count just below, which each finish overwrites.
        if (!PlayerPrefs.HasKey(level + best_time_string) || PlayerPrefs.GetFloat(level + best_time_string) > time_attemp)
        {
            PlayerPrefs.SetFloat(level + best_time_string, time_attemp);
        }
        PlayerPrefs.SetInt(level + deads_string, deads);
        open_next_level(level);
        GameObject a_mana = GameObject.Find("Audio_init");
        if (a_mana != null)
        {
            // The total is read back from all levels after this level's score has been saved, so
            // it includes the current result.
            a_mana.SendMessage("handleLeaderboard", total_stars());
        }
        // All buttons and stars share this rotation of Euler angles (90, -90, 90). The text meshes
        // use the identity rotation instead.
        d_rotation.eulerAngles = new Vector3(90f, -90f, 90f);
        Instantiate(next_level_but, next_level_but_pos, d_rotation);
        Instantiate(replay_but, replay_but_pos, d_rotation);
        Instantiate(main_menu_but, main_menu_but_pos, d_rotation);
        Vector3[] star_pos = new Vector3[] { star1_pos, star2_pos, star3_pos };
        // Spawns only as many stars as were earned, filling the positions in order: 2 stars use
        // star1_pos and star2_pos.
        for (int i = 0; i < stars; i++)
        {
            Instantiate(star, star_pos[i], d_rotation);
        }
        GameObject time_show = (GameObject)Instantiate(time_text, time_text_pos, Quaternion.identity);
        // Shows two decimals, so 12.345 s is displayed rounded to two places.
        time_show.GetComponent<TextMesh>().text = time_attemp.ToString("f2");
        GameObject deads_show = (GameObject)Instantiate(deads_text, deads_text_pos, Quaternion.identity);
        deads_show.GetComponent<TextMesh>().text = deads.ToString();
    }
}
