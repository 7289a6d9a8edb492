/*
 * Tests the menu flow: splash timing, touch routing, the main menu and its options gear, the swipe
 * carousel of worlds, level buttons, buying a world with orbs, and the GUI-drawn level select. The
 * constructor starts the harness and registers MainMenu and LevelSelect as the builders for the
 * "main_menu" and "level_select" scenes, so loading either name builds that scene from these
 * methods. Tests drive input through Host (touches, clicks, keys, frame steps). They read results
 * back through Game.Find, renderer flags, PlayerPrefs and the loaded scene name. Scores, orb
 * totals and unlock flags live in PlayerPrefs, so values set before a load decide what the built
 * scene shows.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Splash, touch routing, main menu, options gear, level select, world unlock, GUI level select.
public class MenuTests
{
    /// <summary>
    /// Carousel order of the worlds. Index i puts the plane at x = 40*i and requires 10*i*i stars,
    /// and the lowercased name forms the level prefix, e.g. "Dusk" gives "level_dusk_".
    /// </summary>
    static readonly string[] worlds = { "Sky", "Green", "Dusk", "Snow", "Mystery" };

    public MenuTests() { Game.Start(); Game.Scene("main_menu", MainMenu); Game.Scene("level_select", LevelSelect); }

    /// <summary>
    /// Builds a named object at (x, y, z) with the listed components; z keeps overlays such as the
    /// mute icon and level badges (-1) apart from buttons (0).
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, params Type[] t) => Scenes.Make(name, null, new Vector3(x, y, z), t);

    static T Button<T>(string name, float x, float y, float scale, params Type[] t) where T : Component
    {
        // Renderer and BoxCollider come before T so the button can be drawn and hit by taps; extra
        // types are appended after T.
        GameObject go = Make(name, x, y, 0, new[] { typeof(Renderer), typeof(BoxCollider), typeof(T) }.Concat(t).ToArray());
        // Only x and y take the scale; z stays 1.
        go.transform.localScale = new Vector3(scale, scale, 1);
        return go.GetComponent<T>();
    }

    static T Get<T>(string name) where T : Component => Game.Find(name).GetComponent<T>();
    /// <summary>
    /// "Shown" means the renderer is enabled; an object that is gone altogether is checked with
    /// Assert.Null on Game.Find instead.
    /// </summary>
    static bool Shown(string name) => Game.Find(name).renderer.enabled;
    static float X(string name) => Game.Find(name).transform.position.x;
    static float Y(string name) => Game.Find(name).transform.position.y;
    static string Scene => Application.loadedLevelName;
    static void Tap(string name) => Game.Tap(Game.Find(name));
    /// <summary>
    /// Leaves the touch down at the object's screen point; tests end it with Host.ReleaseTouch, and
    /// a later Hold elsewhere moves the same touch.
    /// </summary>
    static void Hold(string name) => Host.HoldTouch(Host.ScreenPoint(Game.Find(name)));
    /// <summary>
    /// The extra step lets a tap that changes scene take effect before the scene name is read.
    /// </summary>
    static void TapStep(string name) { Tap(name); Host.Step(); }

    /// <summary>
    /// Play sits at the centre, six option items wait off to the left at x = -30, and the two gears
    /// sit at (±15, -9). Tests wait for the items to reach x = 10 when the options gear opens and
    /// to return to -30 when it closes.
    /// </summary>
    static void MainMenu()
    {
        Scenes.Camera();
        Make("MainMenuNew", 0, 0, 0, typeof(MainMenuNew));
        Button<menu_play_option>("Play", 0, 0, 3);
        menu_info_option info = Button<menu_info_option>("Info", -30, 5, 3);
        info.pushed_tex = new Texture2D("pushed");
        // Mute shares Volume's position at z = -1 and has no collider; its transform is listed so
        // that its gameObject is one of the items the gear moves.
        Component[] items = { Button<menu_volume_option>("Volume", -30, 9, 3), Make("Mute", -30, 9, -1, typeof(Renderer), typeof(menu_volume_mute)).transform, info,
            Button<menu_contact_option>("Contact", -30, 1, 3), Button<menu_intro_option>("Intro", -30, -3, 3), Button<menu_reset_button>("Reset", -30, -7, 3) };
        var social = Button<menu_social_option>("SocialGear", 15, -9, 3);
        var gear = Button<menu_gear_option>("OptionsGear", -15, -9, 3, typeof(menu_gear_rotate));
        // Each gear points at the other through other_gear; the social gear gets an empty item
        // list, so only the options gear slides items here.
        gear.movable_items = items.Select(c => c.gameObject).ToArray();
        gear.other_gear = social.gameObject;
        social.movable_items = new GameObject[0];
        social.other_gear = gear.gameObject;
    }

    /// <summary>
    /// Prefab templates carry "SkipMenu" and are handed to Host.Prefab; the unlock menu's copies
    /// are then found by their "(Clone)" names.
    /// </summary>
    static GameObject Prefab(string name, params Type[] t) => Host.Prefab(Scenes.Make(name, "SkipMenu", Vector3.zero, new[] { typeof(Renderer) }.Concat(t).ToArray()));

    // world planes on the carousel, level buttons and back buttons that rise with the control, totals
    static void LevelSelect()
    {
        Scenes.Camera();
        Make("SwypeElement", 0, 0, 0, typeof(Swypes));
        // Up() waits on this object's y: 50 while a world's levels are shown, 0 while the worlds
        // are. Counters, back buttons and level buttons get it as control_go.
        GameObject control = Make("World_level_show_control", 0, 0, 0, typeof(level_select_control_move));
        Make("NameWorld", 0, 0, 0);
        Make("StarCount", 12, 10, -1, typeof(TextMesh), typeof(level_select_count_stars)).GetComponent<level_select_count_stars>().control_go = control;
        Make("OrbCount", 12, 8, -1, typeof(TextMesh), typeof(level_select_count_orbs)).GetComponent<level_select_count_orbs>().control_go = control;
        Make("Init", 0, 0, 0, typeof(level_select_init));
        // The level back button starts lower (y = -60) than the world back button (y = -10); both
        // are tied to the control.
        Button<level_select_back_button_levels>("BackButtonLevels", -15, -60, 3).control_go = control;
        Button<level_select_back_button_world>("BackButtonWorld", -15, -10, 3).control_go = control;
        // One template carries every prefab and position of the unlock menu; each world's unlock
        // button copies its fields further down.
        var unlock = new worldselectunlock
        {
            skip_level_but = Prefab("PrefabUnlockButton", typeof(BoxCollider), typeof(unlock_button)), skip_level_but_pos = new Vector3(4, -6, -6),
            cancel_but = Prefab("PrefabCancel", typeof(BoxCollider), typeof(cancel_button)), cancel_but_pos = new Vector3(-4, -6, -6),
            skip_level_text = Prefab("PrefabUnlockLevelText", typeof(unlock_world_instead_of_level)), not_enough_orbs_text = Prefab("PrefabUnlockNoOrbs"),
            earlier_not_unlocked = Prefab("PrefabUnlockLevelsBeforeWorld"), skip_level_bg = Prefab("PrefabUnlockBg"), mini_orb = Prefab("PrefabMiniOrb"),
            orb_price = Prefab("PrefabUnlockOrbPrice", typeof(TextMesh), typeof(orb_price_change)), orb_amount = Prefab("PrefabUnlockOrbAmount", typeof(TextMesh)),
        };
        // One assignment scales both the unlock and cancel prefabs to (2, 2, 1).
        unlock.skip_level_but.transform.localScale = unlock.cancel_but.transform.localScale = new Vector3(2, 2, 1);
        unlock.skip_level_text.GetComponent<unlock_world_instead_of_level>().unlock_world_text = new Texture2D("unlock_world");
        for (int i = 0; i < 5; i++)
        {
            string w = "World" + worlds[i];
            // Planes sit at x = 0, 40, 80, 120, 160 with scale 8, and need 0, 10, 40, 90, 160
            // stars.
            WorldSelectPlane p = Button<WorldSelectPlane>(w, 40 * i, 0, 8);
            p.tag = "WorldItem";
            p.my_name = "level_" + worlds[i].ToLower() + "_";
            p.stars_required = 10 * i * i;
            // Each world gets a lock, a star display and its own unlock button, all placed
            // relative to the plane's x.
            var parts = new[] { Make(w + "_lock", 40 * i, 0, -1, typeof(Renderer)), Make(w + "_Stars", 40 * i, 5, -1, typeof(Renderer)), Button<worldselectunlock>(w + "_unlock_button", 40 * i, -6, 2).gameObject };
            // The lock starts hidden; the unlock tests expect it to be shown once the stars needed
            // are missing.
            parts[0].renderer.enabled = false;
            // Each part's scale is divided by 8, the plane's scale, before it is parented to the
            // plane.
            foreach (GameObject part in parts) { part.transform.localScale = part.transform.localScale / 8; part.transform.parent = p.transform; }
            // GetFields returns the public fields, so every public field value of the template is
            // copied onto this world's button and all five buttons share the same prefabs.
            foreach (var f in typeof(worldselectunlock).GetFields()) f.SetValue(parts[2].GetComponent<worldselectunlock>(), f.GetValue(unlock));
        }
        // Twelve levels in a grid four wide. For example, n = 6 gives x = -12 + 8*1 = -4 and y =
        // -42 - 6*1 = -48, named "Level_06".
        for (int n = 1; n <= 12; n++)
        {
            string name = "Level_" + n.ToString("00");
            float x = -12 + 8 * ((n - 1) % 4), y = -42 - 6 * ((n - 1) / 4);
            Button<level_select_button>(name, x, y, 4).control_go = control;
            // The lock, star, orb, time and death badges sit at the button's x and y, at z = -1,
            // each with a TextMesh.
            foreach (string s in new[] { "_lock", "_star1", "_star2", "_star3", "_miniorb", "_time", "_deads" })
                Make(name + s, x, y, -1, typeof(Renderer), typeof(TextMesh));
        }
    }

    /// <summary>
    /// Loads the splash scene first, so whatever it creates is present when level_select loads.
    /// </summary>
    static void Select() { Host.Load("splash"); Host.Load("level_select"); }
    /// <summary>
    /// Drags horizontally by dx from (480, 560), releases, then steps 60 frames. The swipe test
    /// shows a -200 drag shifting the carousel by -40, one world.
    /// </summary>
    static void Swipe(float dx) { var p = new Vector2(480, 560); Host.HoldTouch(p); Host.Step(); Host.HoldTouch(p + new Vector2(dx, 0)); Host.Step(); Host.ReleaseTouch(); Host.Step(60); }
    /// <summary>
    /// Waits for an exact match of the control's y; the default 50 is the levels view, 0 is the
    /// worlds view.
    /// </summary>
    static void Up(float y = 50) => Game.Until(() => Y("World_level_show_control") == y);

    [Fact]
    public void splash_loads_main_menu_after_its_time_or_on_a_touch()
    {
        // Registers a splash scene for this test alone; audio init comes first.
        Game.Scene("splash", () => { Scenes.AudioInit(); Make("Splash", 0, 0, 0, typeof(SplashTimer)); });
        Host.Load("splash");
        // After 2.9 s the splash is still up, and after 3.1 s the main menu is loaded.
        Host.StepSeconds(2.9f);
        Assert.Equal("splash", Scene);
        Host.StepSeconds(0.2f);
        Assert.Equal("main_menu", Scene);
        Host.Load("splash");
        // A touch skips the wait; two steps are enough.
        Host.HoldTouch(new Vector2(10, 10));
        Host.Step(2);
        Assert.Equal("main_menu", Scene);
    }

    [Fact]
    public void touch_routing_sends_down_hold_and_up_and_a_drag_cancels_the_up()
    {
        Host.Load("main_menu");
        // Pressing the options gear opens it on touch down, before the release.
        Hold("OptionsGear");
        Host.Step();
        Assert.False(Get<menu_gear_option>("OptionsGear").hidden);
        Host.ReleaseTouch();
        // Info only becomes reachable once it has slid out to x = 10.
        Game.Until(() => X("Info") == 10);
        Hold("Info");
        Host.Step(3);
        Assert.Equal("pushed", Game.Find("Info").renderer.material.mainTexture.name);
        // The held touch moves from Info onto Play and is released there; this drag fires neither
        // button, so the scene stays main_menu.
        Hold("Play");
        Host.Step();
        Host.ReleaseTouch();
        Host.Step(3);
        Assert.Equal("main_menu", Scene);
        // A plain tap on Info does open the credits.
        TapStep("Info");
        Assert.Equal("credits", Scene);
    }

    [Fact]
    public void main_menu_play_opens_level_select_and_escape_quits()
    {
        // With this pref at 3, the menu sets timeScale to 1.5, and tapping Play resets the pref to
        // 0.
        PlayerPrefs.SetInt("returned_from_game", 3);
        Host.Load("main_menu");
        Assert.Equal(1.5f, Time.timeScale);
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.True(Host.QuitCalled);
        TapStep("Play");
        Assert.Equal("level_select", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("returned_from_game"));
        Assert.Contains("menu_click", Host.Sounds);
        // The GUI variant of the main menu is added to the level_select scene now loaded. Each
        // click is followed by a direct mainSelect call, and after the second one audio is paused.
        MainMenu gui = Make("MainMenuGui", 0, 0, 0, typeof(MainMenu)).GetComponent<MainMenu>();
        Host.Click(new Vector2(135, 435));
        gui.mainSelect();
        Host.Click(new Vector2(135, 335));
        gui.mainSelect();
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void options_gear_slides_items_toggles_sound_and_opens_mail_link()
    {
        // "kept" must be gone by the end of the test, after Reset has been tapped in the loop.
        PlayerPrefs.SetInt("kept", 1);
        Host.Load("main_menu");
        // Opening the options gear after the social gear hides the social gear.
        Tap("SocialGear");
        Tap("OptionsGear");
        Assert.True(Get<menu_social_option>("SocialGear").hidden);
        Game.Until(() => X("Volume") == 10 && X("Reset") == 10);
        Tap("Volume");
        // Volume pauses audio and shows the mute icon.
        Assert.True(AudioListener.pause && Shown("Mute"));
        Tap("Contact");
        Assert.StartsWith("mailto:", Host.Urls.Single());
        Tap("OptionsGear");
        // Closing the gear slides the items back, and both Volume and Mute are hidden again.
        Game.Until(() => X("Volume") == -30);
        Assert.False(Shown("Mute") || Shown("Volume"));
        // Each item opens its scene from a freshly loaded menu, after the gear has opened and the
        // item has reached x = 10.
        foreach (var (item, scene) in new[] { ("Info", "credits"), ("Intro", "level_intro"), ("Reset", "level_select") })
        {
            Host.Load("main_menu");
            Tap("OptionsGear");
            Game.Until(() => X(item) == 10);
            TapStep(item);
            Assert.Equal(scene, Scene);
        }
        Assert.False(PlayerPrefs.HasKey("kept"));
    }

    [Fact]
    public void a_swipe_moves_the_worlds_by_one_step_kept_across_scenes()
    {
        Select();
        // A right swipe on the first world has nowhere to go, so the carousel stays at 0.
        Swipe(200);
        Assert.Equal(0, X("SwypeElement"));
        Swipe(-200);
        Assert.Equal(-40, X("SwypeElement"));
        // Green (built at x = 40) is now centred at 0, and its scale reads 10 instead of the 8 it
        // was built with.
        Assert.Equal(0, X("WorldGreen"));
        Assert.Equal(10, Game.Find("WorldGreen").transform.localScale.x, 3);
        // The offset survives a reload, and the next swipe continues from -40 to -80.
        Host.Load("level_select");
        Assert.Equal(-40, X("SwypeElement"));
        Swipe(-200);
        Assert.Equal(-80, X("SwypeElement"));
    }

    [Fact]
    public void a_world_tap_shows_its_levels_and_back_buttons_return()
    {
        Select();
        GameObject name = Game.Find("NameWorld");
        // Tapping a plane names NameWorld after the plane's my_name and raises the control. The
        // carousel rises to y = 50, and the star counter from 10 to 60.
        Tap("WorldSky");
        Up();
        Assert.Equal("level_sky_", name.name);
        Assert.Equal(50, Y("SwypeElement"));
        Assert.Equal(60, Y("StarCount"));
        TapStep("BackButtonLevels");
        Up(0);
        Assert.Equal(0, Y("SwypeElement"));
        // Escape from the worlds view returns to the main menu.
        Host.PressKey(KeyCode.Escape);
        Host.Step(2);
        Assert.Equal("main_menu", Scene);
    }

    [Fact]
    public void level_select_shows_totals_and_locks_every_level_on_first_run_only()
    {
        // The star total is 2 + 3 = 5 out of 5 worlds × 12 levels × 3 stars = 180. The orb key is
        // spelled as the game reads it.
        PlayerPrefs.SetInt("level_sky_02_score", 2);
        PlayerPrefs.SetInt("level_dusk_12_score", 3);
        PlayerPrefs.SetInt("total_orbs_colleced", 7);
        Select();
        Assert.Equal("5/180", Game.Text("StarCount"));
        Assert.Equal("7", Game.Text("OrbCount"));
        // On the first run unset levels are filled with -1, while stored scores are kept.
        Assert.Equal(-1, PlayerPrefs.GetInt("level_mystery_07_score"));
        Assert.Equal(2, PlayerPrefs.GetInt("level_sky_02_score"));
        PlayerPrefs.DeleteAll();
        // Once levels_are_inited is set, no defaults are written.
        PlayerPrefs.SetInt("levels_are_inited", 1);
        Host.Load("level_select");
        Assert.False(PlayerPrefs.HasKey("level_sky_05_score"));
    }

    /// <summary>
    /// Sky levels 1 to 4 have three stars. Green has level 1 at three stars with a time and an orb,
    /// level 2 at one star and level 3 at zero. After the load it waits for the levels view.
    /// </summary>
    static void Progress()
    {
        foreach (int n in new[] { 1, 2, 3, 4 }) PlayerPrefs.SetInt("level_sky_0" + n + "_score", 3);
        PlayerPrefs.SetInt("level_green_01_score", 3);
        PlayerPrefs.SetFloat("level_green_01BestTime", 12.5f);
        PlayerPrefs.SetInt("level_green_01_orb_collected", 1);
        PlayerPrefs.SetInt("level_green_02_score", 1);
        PlayerPrefs.SetInt("level_green_03_score", 0);
        PlayerPrefs.SetInt("returned_from_game", 2);
        Select();
        Up();
    }

    [Fact]
    public void level_buttons_show_stored_progress_and_load_their_level()
    {
        Progress();
        // Green's star display no longer exists, and the levels shown are Green's.
        Assert.Null(Game.Find("WorldGreen_Stars"));
        // A score of 0 still unlocks level 3, and level 4 with no score stays locked. The best
        // time shows two decimals: 12.5 becomes "12.50".
        Assert.True(Shown("Level_01_star3") && Shown("Level_01_miniorb") && Shown("Level_02_star1") && Shown("Level_04_lock"));
        Assert.False(Shown("Level_02_star2") || Shown("Level_03_lock") || Shown("Level_03_star1") || Shown("Level_02_miniorb"));
        Assert.Equal("12.50", Game.Text("Level_01_time"));
        TapStep("Level_03");
        Assert.Equal("level_green_03", Scene);
    }

    [Fact]
    public void a_locked_level_does_not_load_and_opens_in_another_world()
    {
        Progress();
        // Green's level 4 is locked, so the tap keeps level_select.
        TapStep("Level_04");
        Assert.Equal("level_select", Scene);
        TapStep("BackButtonLevels");
        Up(0);
        Tap("WorldSky");
        Up();
        // Sky's level 4 has a score, so it is open there and loads.
        Assert.False(Shown("Level_04_lock"));
        TapStep("Level_04");
        Assert.Equal("level_sky_04", Scene);
    }

    static void Unlock(int orbs)
    {
        // Sets the orb total, then reloads and taps Green's unlock button.
        PlayerPrefs.SetInt("total_orbs_colleced", orbs);
        Host.Load("level_select");
        Tap("WorldGreen_unlock_button");
    }

    [Fact]
    public void a_world_locked_below_its_stars_is_bought_for_8_orbs()
    {
        // Green needs 10 stars and none are earned, so the lock shows and a tap on the plane
        // leaves the control at 0. The canbeunlocked flag lets the world be bought.
        PlayerPrefs.SetInt("WorldGreen_canbeunlocked", 1);
        Select();
        Swipe(-200);
        Assert.True(Shown("WorldGreen_lock"));
        Tap("WorldGreen");
        Host.Step(30);
        Assert.Equal(0, Y("World_level_show_control"));
        // With 10 orbs the menu shows a price of 8 and the unlock-world texture, and no refusal
        // message.
        Unlock(10);
        Host.Step();
        Assert.Equal("8", Game.Text("PrefabUnlockOrbPrice(Clone)"));
        Assert.Equal("unlock_world", Game.Find("PrefabUnlockLevelText(Clone)").renderer.material.mainTexture.name);
        Assert.Null(Game.Find("PrefabUnlockNoOrbs(Clone)") ?? Game.Find("PrefabUnlockLevelsBeforeWorld(Clone)"));
        // Buying takes 8 of the 10 orbs, leaving 2. It also hides the lock and removes the unlock
        // button, and then the plane opens its levels.
        TapStep("PrefabUnlockButton(Clone)");
        Assert.Equal(2, PlayerPrefs.GetInt("total_orbs_colleced"));
        Assert.False(Shown("WorldGreen_lock"));
        Assert.Null(Game.Find("WorldGreen_unlock_button"));
        Tap("WorldGreen");
        Up();
    }

    [Fact]
    public void the_unlock_menu_refuses_without_orbs_or_the_previous_world()
    {
        Select();
        Swipe(-200);
        PlayerPrefs.SetInt("WorldGreen_canbeunlocked", 1);
        // With 7 orbs the menu shows "x8 required!" and no buy button.
        Unlock(7);
        Assert.Equal("x8 required!", Game.Text("PrefabUnlockOrbAmount(Clone)"));
        Assert.Null(Game.Find("PrefabUnlockButton(Clone)") ?? Game.Find("PrefabUnlockLevelsBeforeWorld(Clone)"));
        // Cancel removes the no-orbs message, and another tap on the unlock button brings it back.
        TapStep("PrefabCancel(Clone)");
        Assert.Null(Game.Find("PrefabUnlockNoOrbs(Clone)"));
        Tap("WorldGreen_unlock_button");
        Assert.NotNull(Game.Find("PrefabUnlockNoOrbs(Clone)"));
        // Without the canbeunlocked flag, 9 orbs still bring up the message that earlier levels
        // are missing, instead of the buy button.
        PlayerPrefs.DeleteAll();
        Unlock(9);
        Assert.NotNull(Game.Find("PrefabUnlockLevelsBeforeWorld(Clone)"));
        Assert.Null(Game.Find("PrefabUnlockButton(Clone)") ?? Game.Find("PrefabUnlockNoOrbs(Clone)"));
    }

    [Fact]
    public void gui_level_select_draws_the_chosen_world_and_loads_a_level()
    {
        GameObject gui = null;
        Game.Scene("level_select", () =>
        {
            LevelSelect();
            gui = Make("Gui", 0, 0, 0, typeof(menu_level_select));
            var m = gui.GetComponent<menu_level_select>();
            // Five world prefixes in carousel order, followed by "level_intro".
            m.world_order = worlds.Select(w => "level_" + w.ToLower() + "_").Concat(new[] { "level_intro" }).ToArray();
            m.lock_i = new Texture2D("lock");
            m.star_i = new Texture2D("star");
            m.men_chan_vec = new Vector3(0, 50, 0);
        });
        PlayerPrefs.SetInt("level_sky_01_score", 2);
        Select();
        // The GUI is switched on only after the scene has loaded.
        gui.active = true;
        Tap("WorldSky");
        Up();
        // Counts the GUI draws whose content equals c. With Sky's level 1 at 2 stars, "12" is
        // drawn once, 11 levels show a lock and 2 stars are drawn.
        Func<string, int> drawn = c => Host.Draws.Count(d => d.content == c);
        Assert.Equal(1, drawn("12"));
        Assert.Equal(11, drawn("lock"));
        Assert.Equal(2, drawn("star"));
        // Clicking here in the levels view returns to the worlds, and a frame later "12" is no
        // longer drawn.
        Host.Click(new Vector2(50, 560));
        Host.Step();
        Assert.Equal(0, Y("SwypeElement"));
        Host.Step();
        Assert.Equal(0, drawn("12"));
        Tap("WorldSky");
        Host.Step(80);
        // After 80 steps in Sky's levels, this click loads level 1.
        Host.Click(new Vector2(100, 100));
        Host.Step(2);
        Assert.Equal("level_sky_01", Scene);
        Host.Load("level_select");
        gui.active = true;
        // The same click from the worlds view goes back to the main menu.
        Host.Click(new Vector2(50, 560));
        Host.Step(2);
        Assert.Equal("main_menu", Scene);
    }
}
