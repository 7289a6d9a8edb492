/*
 * Performs the same scene routing as the keyboard blueprint screen, but a click released over this
 * object triggers the exit. Meanwhile the object pulses in size. Start also sets the global time
 * scale to 1.5.
 */
using System;
using UnityEngine;

[Serializable]
public class BluePrintExit : MonoBehaviour
{
    /// <summary>
    /// These fields hold the first level's scene name for each mechanic; Start chooses one by
    /// substring match on the current scene name.
    /// </summary>
    private string first_fire_level;

    private string first_gas_level;

    private string first_gear_level;

    private string first_gravity_level;

    private string first_heavy_level;

    private string first_magnet_level;

    private string first_orb_level;

    private string first_rotate_level;

    private string first_steam_level;

    private string first_teleport_level;

    /// <summary>
    /// This is the fallback target when no keyword matches or the blueprint was already seen.
    /// </summary>
    private string next_level;

    private string blueprint_scene;

    private AudioClip click_fx;

    /// <summary>
    /// The object's resting scale, which the pulse in Update oscillates around.
    /// </summary>
    private Vector3 ori_scale;

    private float schange;

    public BluePrintExit()
    {
        first_fire_level = "level_dusk_02";
        first_gas_level = "level_sky_01";
        first_gear_level = "level_mystery_01";
        first_gravity_level = "level_mystery_03";
        first_heavy_level = "level_snow_02";
        first_magnet_level = "level_green_01";
        first_orb_level = "level_sky_02";
        first_rotate_level = "level_dusk_01";
        first_steam_level = "level_green_04";
        first_teleport_level = "level_snow_01";
        next_level = "level_select";
    }

    public virtual void Start()
    {
        // The scene name doubles as the PlayerPrefs key for seen blueprints.
        blueprint_scene = Application.loadedLevelName;
        // The first matching keyword in this fixed order wins. A scene name containing two
        // keywords takes the earlier one, and any new mechanic must be added to the chain.
        if (blueprint_scene.Contains("fire"))
        {
            next_level = first_fire_level;
        }
        else
        {
            if (blueprint_scene.Contains("gas"))
            {
                next_level = first_gas_level;
            }
            else
            {
                if (blueprint_scene.Contains("gear"))
                {
                    next_level = first_gear_level;
                }
                else
                {
                    if (blueprint_scene.Contains("gravity"))
                    {
                        next_level = first_gravity_level;
                    }
                    else
                    {
                        if (blueprint_scene.Contains("heavy"))
                        {
                            next_level = first_heavy_level;
                        }
                        else
                        {
                            if (blueprint_scene.Contains("magnet"))
                            {
                                next_level = first_magnet_level;
                            }
                            else
                            {
                                if (blueprint_scene.Contains("orb"))
                                {
                                    next_level = first_orb_level;
                                }
                                else
                                {
                                    if (blueprint_scene.Contains("rotate"))
                                    {
                                        next_level = first_rotate_level;
                                    }
                                    else
                                    {
                                        if (blueprint_scene.Contains("steam"))
                                        {
                                            next_level = first_steam_level;
                                        }
                                        else
                                        {
                                            if (blueprint_scene.Contains("teleport"))
                                            {
                                                next_level = first_teleport_level;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // A blueprint already marked as seen sends the player back to level select instead of the
        // mechanic's first level.
        if (PlayerPrefs.HasKey(blueprint_scene))
        {
            next_level = "level_select";
        }
        click_fx = Resources.Load("sounds/menu_click") as AudioClip;
        ori_scale = transform.localScale;
        // Time.timeScale is a global setting. It speeds up all scaled-time movement by 1.5 and
        // stays in effect after the next scene loads until something sets it again.
        Time.timeScale = 1.5f;
    }

    /// <summary>
    /// Unity calls OnMouseUp when the mouse is released over this object's collider, so the object
    /// needs a Collider for the exit to work.
    /// </summary>
    public virtual void OnMouseUp()
    {
        AudioSource.PlayClipAtPoint(click_fx, new Vector3(0, 0, 0));
        PlayerPrefs.SetInt(blueprint_scene, 1);
        // The seen flag is written before the load, so the next visit to this blueprint routes to
        // level select.
        Application.LoadLevel(next_level);
    }

    public virtual void Update()
    {
        // sin / 6 varies each scale axis by up to ±1/6 around the resting scale; a resting scale
        // of 1 swings between about 0.833 and 1.167.
        schange = Mathf.Sin(Time.time) / 6;
        transform.localScale = ori_scale + new Vector3(schange, schange, schange);
    }

    public virtual void Main()
    {
    }
}
