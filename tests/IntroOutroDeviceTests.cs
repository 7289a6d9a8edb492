/*
 * Tests the intro, the outro, the credits and the scripts that depend on the device, each on a
 * fresh game from Game.Start. Most tests register a scene of their own through Game.Scene, and
 * Host.Load then builds it, so the script under test runs on objects made right here. Load does
 * this for a single object named It that carries the given components. Intro, Credits and the
 * outro test fill the scripts' public fields with plain renderer objects made by R. The assertions
 * read back renderer visibility, positions, the loaded level and PlayerPrefs, while Host drives
 * time, touches, keys, screen size and platform between steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Intro, outro, credits, device.
public class IntroOutroDeviceTests
{
    /// <summary>
    /// A screen point for touches that should hit no gadget. It lies inside the 320-pixel width
    /// that the small-screen credits test sets.
    /// </summary>
    static readonly Vector2 empty = new Vector2(300, 60);

    /// <summary>
    /// xUnit makes a new instance for each test, so every test begins from the state Game.Start
    /// resets.
    /// </summary>
    public IntroOutroDeviceTests() { Game.Start(); }

    /// <summary>
    /// Every object made here carries a Renderer, so tests can assert on renderer.enabled. The
    /// types in more are appended after Renderer.
    /// </summary>
    static GameObject R(string name, params Type[] more) { return Scenes.Make(name, null, Vector3.zero, new[] { typeof(Renderer) }.Concat(more).ToArray()); }

    /// <summary>
    /// A fake blob with one skin. With first true it is the one the fake-blob test expects to grow
    /// in place, and with false the one that falls to the middle.
    /// </summary>
    static GameObject Fake(string name, bool first)
    {
        GameObject go = R(name, typeof(Rigidbody), typeof(BlobFake));
        BlobFake f = go.GetComponent<BlobFake>();
        f.fake_skins = new[] { new Texture2D("skin") };
        f.first_mode = first;
        return go;
    }

    /// <summary>
    /// Loads splash first so that its objects exist, then registers a level_intro built from named
    /// renderer objects. The builder assigns m during Host.Load, so m is null until that call. Each
    /// of the five steps gets an earliest end of 1 second.
    /// </summary>
    static intro_mover Intro()
    {
        Host.Load("splash");
        intro_mover m = null;
        Game.Scene("level_intro", () =>
        {
            Scenes.Camera();
            m = Scenes.Make("Intro", null, Vector3.zero, typeof(intro_mover)).GetComponent<intro_mover>();
            m.first_step = new[] { R("Title") }; m.second_step = new[] { R("Text2") }; m.third_step = new[] { R("Text3") };
            m.fourth_step = new[] { R("Text4") }; m.fifth_step = new[] { R("Text5") };
            m.step_earliest_end_time = new float[] { 1, 1, 1, 1, 1 };
            m.touch_i = R("Touch"); m.touch_i2 = R("Touch2"); m.plaanet = R("Planet");
            m.bg_move = R("Bg"); m.bg_move.transform.position = new Vector3(0, -9, 5);
            m.fake_blobes_1 = new[] { Fake("Fake1", true) }; m.fake_blobes_2 = new[] { Fake("Fake2", false) };
            m.back_item = R("Back", typeof(BoxCollider), typeof(intro_backbutton));
            m.back_item.transform.position = new Vector3(-14, -8, -1);
        });
        Host.Load("level_intro");
        return m;
    }

    /// <summary>
    /// Taps the empty point once per frame until current_step changes, because taps before a step's
    /// earliest end do nothing. Game.Until steps a frame after each failed check and fails the test
    /// after its frame limit.
    /// </summary>
    static void Next(intro_mover m) { int s = m.current_step; Game.Until(() => { Host.Tap(empty); return m.current_step != s; }); }

    /// <summary>
    /// Registers a scene holding a camera and one object named It at (10, 5, 0) with the given
    /// components. It returns It, or null if a script removed the object while the scene loaded.
    /// </summary>
    static GameObject Load(string scene, params Type[] t)
    {
        Game.Scene(scene, () => { Scenes.Camera(); Scenes.Make("It", null, new Vector3(10, 5, 0), t); });
        Host.Load(scene);
        return Game.Find("It");
    }

    [Fact]
    public void intro_steps_through_fade_scroll_and_fake_blobs_then_opens_level_sky_01_and_moves_the_carousel()
    {
        // Marks the gas blueprint as seen. Otherwise the first visit to level_sky_01 switches to
        // blueprint_gas, as LevelPlayTests shows.
        PlayerPrefs.SetInt("blueprint_gas", 1);
        intro_mover m = Intro();
        // On a first intro, with intro_compeleted unset, the back button is gone.
        Assert.Null(Game.Find("Back"));
        // Step 2 comes without a tap, but each later step needs one through Next.
        Game.Until(() => m.current_step == 2);
        Next(m);
        Assert.False(Game.Find("Title").renderer.enabled);
        Game.Until(() => Game.Find("Fake1") != null);
        Assert.True(Game.Find("Text3").renderer.enabled);
        Assert.False(Game.Find("Text2").renderer.enabled);
        Next(m);
        Game.Until(() => Game.Find("Fake2") != null);
        Assert.Null(Game.Find("Fake1"));
        Assert.True(Game.Find("Text4").renderer.enabled);
        // By step 4 the planet has moved up to y 25, checked to whole units.
        Assert.Equal(25, Game.Find("Planet").transform.position.y, 0);
        Next(m);
        // The last Next leaves for level_sky_01. It records a score of 0 there and sets
        // intro_compeleted.
        Assert.Equal("level_sky_01", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("level_sky_01_score"));
        Assert.Equal(1, PlayerPrefs.GetInt("intro_compeleted"));
        // A level_select holding only a Swypes object shows where the intro leaves the world
        // carousel: at x -40.
        Game.Scene("level_select", () => Scenes.Make("Worlds", null, Vector3.zero, typeof(Swypes)));
        Host.Load("level_select");
        Assert.Equal(-40, Game.Find("Worlds").transform.position.x);
    }

    [Fact]
    public void intro_does_not_move_on_before_a_steps_earliest_end()
    {
        intro_mover m = Intro();
        // This tap comes before step 1's earliest end, so current_step is still 1 afterwards.
        Host.Tap(empty);
        Assert.Equal(1, m.current_step);
        Game.Until(() => m.current_step == 2);
        Host.Tap(empty);
        Assert.Equal(2, m.current_step);
        // The Touch hint stays hidden until the step's 1-second earliest end has passed. Only then
        // does a tap move on, and moving on hides the hint again.
        Assert.False(Game.Find("Touch").renderer.enabled);
        Host.StepSeconds(1);
        Assert.True(Game.Find("Touch").renderer.enabled);
        Assert.Equal(2, m.current_step);
        Host.Tap(empty);
        Assert.Equal(3, m.current_step);
        Assert.False(Game.Find("Touch").renderer.enabled);
    }

    [Fact]
    public void a_replayed_intro_keeps_progress_and_its_back_button_leads_to_level_select()
    {
        // Preset progress: the intro is already completed and level_sky_01 has a score of 3, which
        // the replay must not reset to 0.
        PlayerPrefs.SetInt("intro_compeleted", 1);
        PlayerPrefs.SetInt("level_sky_01_score", 3);
        PlayerPrefs.SetInt("blueprint_gas", 1);
        Intro();
        // Holding the touch down instead of tapping is enough to run through every step to
        // level_sky_01.
        Host.HoldTouch(empty);
        Game.Until(() => Application.loadedLevelName == "level_sky_01");
        Host.ReleaseTouch();
        Assert.Equal(3, PlayerPrefs.GetInt("level_sky_01_score"));
        // A second Intro call replays it. With intro_compeleted set, Back now exists and leads to
        // level_select.
        Intro();
        Game.Tap(Game.Find("Back"));
        Host.Step();
        Assert.Equal("level_select", Application.loadedLevelName);
    }

    [Fact]
    public void fake_blobs_grow_in_place_or_fall_to_the_middle_and_hide_below_their_end()
    {
        // Host.Build makes the objects in the current scene without loading another one. Fall
        // starts 3 units left of the middle.
        Host.Build(() => { Fake("Grow", true); Fake("Fall", false).transform.position = new Vector3(-3, 0, 0); });
        // After 6 seconds Grow has scaled to about 0.5 and stays visible at y 0. Fall has moved to
        // within 0.1 of x 0 and hidden itself.
        Host.StepSeconds(6);
        GameObject g = Game.Find("Grow"), f = Game.Find("Fall");
        Assert.InRange(g.transform.localScale.x, 0.49f, 0.5f);
        Assert.Equal(0, g.transform.position.y);
        Assert.True(g.renderer.enabled);
        Assert.InRange(f.transform.position.x, -0.1f, 0.1f);
        Assert.False(f.renderer.enabled);
    }

    [Fact]
    public void outro_hides_the_ad_zooms_through_its_images_and_loads_credits()
    {
        Host.Load("splash");
        // The banner is shown first, so the test can see the outro hide it.
        Game.Find("Audio_init").SendMessage("ShowAds");
        Game.Scene("outro", () =>
        {
            outro_control o = Scenes.Make("Outro", null, Vector3.zero, typeof(outro_control)).GetComponent<outro_control>();
            o.space_go = R("Space"); o.im1_go = R("Im1"); o.im2_go = R("Im2"); o.im3_go = R("Im3"); o.whiteout = R("White");
            o.im1_go.transform.localScale = new Vector3(10, 1, 6);
        });
        Host.Load("outro");
        Assert.False(Game.Find("Audio_init").GetComponent<AdBanner>().shown);
        // Loading the outro hides the ad and sets the time scale to 1.5.
        Assert.Equal(1.5f, Time.timeScale);
        var shown = new List<string>();
        // Each frame records which one of the four images is visible, adding it only when it
        // differs from the last recorded one, until credits loads. Single also fails the test if
        // none or more than one is visible.
        Game.Until(() =>
        {
            if (Application.loadedLevelName == "credits") return true;
            string v = new[] { "Space", "Im1", "Im2", "Im3" }.Single(n => Game.Find(n).renderer.enabled);
            if (shown.LastOrDefault() != v) shown.Add(v);
            return false;
        });
        // Im1 shows twice, once after Space and again after Im3. The whole run takes over 18
        // seconds of game time.
        Assert.Equal("Space Im1 Im2 Im3 Im1", string.Join(" ", shown));
        Assert.True(Time.time > 18);
    }

    static GameObject Credits()
    {
        // The credits scene: a text object tagged CreditsText, a Credits_control moving one plane,
        // and a back button with credits_back_button.
        Game.Scene("credits", () =>
        {
            Scenes.Camera();
            Scenes.Make("Text", "CreditsText", Vector3.zero);
            Scenes.Make("Credits", null, Vector3.zero, typeof(Credits_control)).GetComponent<Credits_control>().movableplane_object = new[] { R("Plane") };
            R("Back", typeof(BoxCollider), typeof(credits_back_button)).transform.position = new Vector3(-14, -8, -1);
        });
        Host.Load("credits");
        return Game.Find("Text");
    }

    /// <summary>
    /// Returns how far the text moved in y during the one frame in which a held touch moved dy
    /// pixels in y. The press, the move and the release each get their own frame.
    /// </summary>
    static float Swipe(GameObject text, float dy)
    {
        Host.HoldTouch(empty); Host.Step();
        float y = text.transform.position.y;
        Host.HoldTouch(empty + new Vector2(0, dy)); Host.Step();
        y = text.transform.position.y - y;
        Host.ReleaseTouch(); Host.Step();
        return y;
    }

    [Fact]
    public void credits_roll_follow_a_swipe_and_back_leads_to_main_menu()
    {
        GameObject text = Credits();
        float y = text.transform.position.y;
        // In 50 steps the roll lifts the text 3 units. The plane's z follows the text's y with the
        // opposite sign.
        Host.Step(50);
        Assert.Equal(y + 3, text.transform.position.y, 3);
        Assert.Equal(-text.transform.position.y, Game.Find("Plane").transform.position.z, 3);
        // On the default screen a 10-pixel swipe moves the text 20 units.
        Assert.Equal(20, Swipe(text, 10), 3);
        Game.Tap(Game.Find("Back"));
        Host.Step();
        Assert.Equal("main_menu", Application.loadedLevelName);
        Assert.Contains("menu_click", Host.Sounds);
    }

    [Fact]
    public void credits_swipe_twice_as_fast_on_small_screens_stop_at_their_limit_and_escape_leaves()
    {
        Host.SetScreen(320, 480);
        GameObject text = Credits();
        // On a 320x480 screen the same 10-pixel swipe moves the text 40 units, twice as far.
        Assert.Equal(40, Swipe(text, 10), 3);
        // After 100 steps the roll has stopped: another 100 steps change nothing, and it rests
        // between 150 and 250.
        Host.Step(100);
        float y = text.transform.position.y;
        Host.Step(100);
        Assert.Equal(y, text.transform.position.y);
        Assert.InRange(y, 150, 250);
        // Escape leads to main_menu within two steps.
        Host.PressKey(KeyCode.Escape);
        Host.Step(2);
        Assert.Equal("main_menu", Application.loadedLevelName);
    }

    [Fact]
    public void orientation_and_the_blob_follow_the_devices_landscape_side()
    {
        Load("main_menu", typeof(orientation));
        // The screen follows either landscape side, and Portrait leaves it on the last one.
        Host.SetDeviceOrientation(DeviceOrientation.LandscapeRight); Host.Step();
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        Host.SetDeviceOrientation(DeviceOrientation.Portrait); Host.Step();
        Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        Game.Level("level_sky_01");
        // In a level after the starting tap, turning the device to LandscapeLeft still turns the
        // screen.
        Host.Tap(empty);
        Host.SetDeviceOrientation(DeviceOrientation.LandscapeLeft); Host.Step();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }

    [Fact]
    public void android_camera_keeps_a_3_to_2_view_centred_on_tall_screens_only()
    {
        // On 480x854 a 3:2 view 480 wide is 480 × 1.5 = 720 tall, leaving (854 − 720) / 2 = 67
        // pixels above and below. On 480x320, already wider than tall, the view keeps the whole
        // screen.
        Host.SetScreen(480, 854);
        Assert.Equal(new Rect(0, 67, 480, 720), Load("main_menu", typeof(Camera), typeof(AndroidCameraChange)).camera.pixelRect);
        Host.SetScreen(480, 320);
        Assert.Equal(new Rect(0, 0, 480, 320), Load("main_menu", typeof(Camera), typeof(AndroidCameraChange)).camera.pixelRect);
    }

    [Fact]
    public void border_remover_goes_on_3_to_2_screens_and_widens_the_view_on_narrow_ones()
    {
        // On the default screen It is gone after loading, so Find returns null.
        Assert.Null(Load("main_menu", typeof(border_remover)));
        // On 1024x768 the object stays and the camera aspect becomes 1.45. On 1280x720 it stays
        // with the screen's own 1280/720 aspect.
        Host.SetScreen(1024, 768);
        Assert.NotNull(Load("main_menu", typeof(border_remover)));
        Assert.Equal(1.45f, Camera.main.aspect);
        Host.SetScreen(1280, 720);
        Assert.NotNull(Load("main_menu", typeof(border_remover)));
        Assert.Equal(1280f / 720, Camera.main.aspect);
    }

    [Fact]
    public void timer_and_touch_icon_move_in_on_narrow_screens_only()
    {
        // On the default screen It keeps the x of 10 that Load gave it. On 1024x768 it moves in to
        // 9.1, and in a level the Timer Text sits at 9.
        Assert.Equal(10, Load("main_menu", typeof(touch_icon_ar_mover)).transform.position.x);
        Host.SetScreen(1024, 768);
        Assert.Equal(9.1f, Load("main_menu", typeof(touch_icon_ar_mover)).transform.position.x, 4);
        Game.Level("level_sky_01");
        Assert.Equal(9, Game.Find("Timer Text").transform.position.x, 4);
    }

    [Fact]
    public void fps_script_shows_real_frames_per_second_and_needs_a_gui_text()
    {
        // With 0.04 s per frame and a time scale of 1.5, the expected reading is 1 / 0.04 = 25.00,
        // unaffected by the time scale.
        Host.FrameTime = 0.04f;
        Time.timeScale = 1.5f;
        GameObject fps = Load("main_menu", typeof(GUIText), typeof(fps_script));
        Host.StepSeconds(1);
        Assert.Equal("25.00", fps.guiText.text);
        // Without a GUIText the script disables itself and logs the message.
        Assert.False(Load("main_menu", typeof(fps_script)).GetComponent<fps_script>().enabled);
        Assert.Contains("FramesPerSecond needs a GUIText component!", Host.Log);
    }

    [Fact]
    public void stay_alive_keeps_one_audio_init_across_scenes()
    {
        // Here splash holds only an Audio_init with StayAlive.
        Game.Scene("splash", () => Scenes.Make("Audio_init", null, Vector3.zero, typeof(StayAlive)));
        Host.Load("splash");
        GameObject a = Game.Find("Audio_init");
        Host.Load("main_menu");
        // Loading splash again builds another Audio_init. The test expects just one to remain: the
        // object found first.
        Host.Load("splash");
        Assert.Same(a, GameObject.FindGameObjectsWithTag("Untagged").Single(g => g.name == "Audio_init"));
    }

    [Fact]
    public void playback_window_sizer_draws_resolution_marks_in_the_editor_only()
    {
        // On the default platform nothing is drawn. On OSXEditor one step draws 11 boxes, among
        // them the labelled marks checked below.
        Load("main_menu", typeof(PlaybackWindowSizer));
        Assert.Empty(Host.Draws);
        Host.SetPlatform(RuntimePlatform.OSXEditor);
        Host.Step();
        Assert.Equal(11, Host.Draws.Count(d => d.kind == "Box"));
        Assert.Contains(Host.Draws, d => d.content == "854x480" && d.rect.Equals(new Rect(799, 465, 50, 15)));
        Assert.Contains(Host.Draws, d => d.content == "960x640" && d.rect.Equals(new Rect(0, 0, 50, 20)));
    }
}
