using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BluePrint : MonoBehaviour
{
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

    private string next_level;

    private string comp_str;

    private object click_fx;

    public BluePrint()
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
        comp_str = Application.loadedLevelName;
        if (comp_str.Contains("fire"))
        {
            next_level = first_fire_level;
        }
        else
        {
            if (comp_str.Contains("gas"))
            {
                next_level = first_gas_level;
            }
            else
            {
                if (comp_str.Contains("gear"))
                {
                    next_level = first_gear_level;
                }
                else
                {
                    if (comp_str.Contains("gravity"))
                    {
                        next_level = first_gravity_level;
                    }
                    else
                    {
                        if (comp_str.Contains("heavy"))
                        {
                            next_level = first_heavy_level;
                        }
                        else
                        {
                            if (comp_str.Contains("magnet"))
                            {
                                next_level = first_magnet_level;
                            }
                            else
                            {
                                if (comp_str.Contains("orb"))
                                {
                                    next_level = first_orb_level;
                                }
                                else
                                {
                                    if (comp_str.Contains("rotate"))
                                    {
                                        next_level = first_rotate_level;
                                    }
                                    else
                                    {
                                        if (comp_str.Contains("steam"))
                                        {
                                            next_level = first_steam_level;
                                        }
                                        else
                                        {
                                            if (comp_str.Contains("teleport"))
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
        if (PlayerPrefs.HasKey(comp_str))
        {
            next_level = "level_select";
        }
        click_fx = Resources.Load("sounds/menu_click");
    }

    public virtual void Update()
    {
        if (Input.anyKey)
        {
            AudioSource.PlayClipAtPoint((click_fx as AudioClip), new Vector3(0, 0, 0));
            PlayerPrefs.SetInt(comp_str, 1);
            Application.LoadLevel(next_level);
        }
    }

    public virtual void Main()
    {
    }
}
