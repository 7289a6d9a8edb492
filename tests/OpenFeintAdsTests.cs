/*
 * Tests the game's OpenFeint bridge, the ad banner, the social gear and the OpenFeint controller's
 * button panel. Achievements waiting to be confirmed are kept as PlayerPrefs flags
 * "unreported_<i>". Unlocks are read from OpenFeintFacade.Unlocked and service calls from
 * Host.Log. The ad banner is read from the "Audio_init" object. Several tests load the splash
 * scene first, so that object exists before menus or panels are used.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Achievements and scores to OpenFeint, ads, the social gear, OpenFeintController's panel.
public class OpenFeintAdsTests
{
    public OpenFeintAdsTests() { Game.Start(); }

    /// <summary>
    /// A flag of 1 means achievement i has been won but not yet confirmed as reported.
    /// </summary>
    static bool Unreported(int i) { return PlayerPrefs.GetInt("unreported_" + i) == 1; }

    /// <summary>
    /// Steps frame by frame until the real time since start reaches t.
    /// </summary>
    static void RealTime(float t) { while (Time.realtimeSinceStartup < t) Host.Step(); }

    static AdBanner Ad() { return Game.Find("Audio_init").GetComponent<AdBanner>(); }

    /// <summary>
    /// Every object built here can be drawn and tapped, at scale 2.
    /// </summary>
    static GameObject Make(string name, float x, float y, params Type[] scripts)
    {
        GameObject go = Scenes.Make(name, null, new Vector3(x, y, 0), new[] { typeof(Renderer), typeof(BoxCollider) }.Concat(scripts).ToArray());
        go.transform.localScale = new Vector3(2, 2, 1);
        return go;
    }

    // clicks the GUI at a point for a frame; what the game logged meanwhile
    static string Press(float x, float y)
    {
        // Remembers the log length so that only this click's entries are joined with "|"; the
        // result is empty when nothing was logged.
        int n = Host.Log.Count;
        Host.Click(new Vector2(x, y));
        Host.Step();
        return string.Join("|", Host.Log.Skip(n));
    }

    [Fact]
    public void achievement_won_in_a_level_reaches_OpenFeint_and_is_cleared_once_confirmed()
    {
        Game.Level("level_sky_02");
        Game.Begin();
        Game.Until(() => Unreported(0)); // dead within 2 s
        // The achievement reaches the facade while its flag is still set; the flag is cleared
        // later, in the menu.
        Assert.Contains("1415742", OpenFeintFacade.Unlocked);
        Host.Load("main_menu");
        // With 10 per frame, 40 steps are enough for the confirmation check to clear the flag.
        Host.FrameTime = 10;
        Host.Step(40);
        Assert.False(Unreported(0));
    }

    [Fact]
    public void unreported_achievement_of_an_earlier_run_is_reported_at_the_first_check_and_cleared_at_the_next()
    {
        // A flag left by an earlier run. With a frame time of 1 it is not yet reported after 25
        // steps and is reported by step 35. The flag stays set until the next check, within 500
        // more steps.
        PlayerPrefs.SetInt("unreported_4", 1);
        Host.Load("splash");
        Host.FrameTime = 1;
        Host.Step(25);
        Assert.Empty(OpenFeintFacade.Unlocked);
        Host.Step(10);
        Assert.Equal(new[] { "1415782" }, OpenFeintFacade.Unlocked);
        Assert.True(Unreported(4));
        Host.Step(500);
        Assert.False(Unreported(4));
    }

    [Fact]
    public void ad_shows_in_the_last_15_s_of_each_minute_of_play_and_hides_when_the_level_ends()
    {
        Game.Level("level_sky_02");
        Game.Begin();
        Host.FrameTime = 0.5f;
        // Hidden at 44.5 s and shown by 45.5 s; hidden again at 61 s and shown at 110 s, inside
        // the next minute's last 15 s.
        RealTime(44.5f);
        Assert.False(Ad().shown);
        RealTime(45.5f);
        Assert.True(Ad().shown);
        RealTime(61);
        Assert.False(Ad().shown);
        RealTime(110);
        Assert.True(Ad().shown);
        Host.Load("main_menu");
        Assert.False(Ad().shown);
    }

    [Fact]
    public void level_select_hides_the_ad()
    {
        // A bare level_select with only the counters and init, which is enough to hide an ad
        // switched on by hand.
        Game.Scene("level_select", () =>
        {
            Scenes.Make("StarCount", null, Vector3.zero, typeof(TextMesh));
            Scenes.Make("OrbCount", null, Vector3.zero, typeof(TextMesh));
            Scenes.Make("Init", null, Vector3.zero, typeof(level_select_init));
        });
        Host.Load("splash");
        Ad().shown = true;
        Host.Load("level_select");
        Assert.False(Ad().shown);
    }

    [Fact]
    public void social_gear_slides_its_items_out_and_they_reach_OpenFeint_and_links()
    {
        // Replaces main_menu for this test. Here the options gear is on the right, the social gear
        // on the left, and four social items wait at x = 30..42.
        GameObject gear = null, options = null, trophy = null, leaderb = null, twitter = null, facebook = null, store = null, link = null;
        Game.Scene("main_menu", () =>
        {
            Scenes.Camera();
            options = Make("Options", 14, -9, typeof(menu_gear_option));
            gear = Make("Social", -14, -9, typeof(menu_social_option), typeof(menu_social_rotate));
            trophy = Make("Trophy", 30, 4, typeof(menu_trophy_option));
            leaderb = Make("Leaderb", 34, 4, typeof(menu_leaderb_option));
            twitter = Make("Twitter", 38, 4, typeof(menu_twitter_option));
            facebook = Make("Facebook", 42, 4, typeof(menu_facebook_option));
            store = Make("Appstore", 5, -4, typeof(menu_appstore));
            link = Make("Daldavex", 10, -4, typeof(daldavex_link));
            menu_social_option s = gear.GetComponent<menu_social_option>();
            s.movable_items = new[] { trophy, leaderb, twitter, facebook };
            s.other_gear = options;
            options.GetComponent<menu_gear_option>().movable_items = new GameObject[0];
            options.GetComponent<menu_gear_option>().other_gear = gear;
            twitter.GetComponent<menu_twitter_option>().basic_tex = facebook.GetComponent<menu_facebook_option>().basic_tex = new Texture2D("basic");
            twitter.GetComponent<menu_twitter_option>().pushed_tex = facebook.GetComponent<menu_facebook_option>().pushed_tex = new Texture2D("pushed");
        });
        Host.Load("splash");
        Host.Load("main_menu");
        // Social items stay hidden until their gear opens.
        Assert.False(trophy.renderer.enabled);
        Game.Tap(options);
        Game.Tap(gear);
        Assert.True(options.GetComponent<menu_gear_option>().hidden);
        // Gear rotation is checked through its forward vector, since the Euler angles may come
        // back in another form: x 89.5 when open, 0.5 when closed.
        Vector3 face = Quaternion.Euler(89.5f, -90, 90) * Vector3.forward;
        // When open, Facebook slides from x = 42 to -3, a shift of -45 shared by the items.
        Game.Until(() => facebook.transform.position == new Vector3(-3, 4, 0) && gear.transform.rotation * Vector3.forward == face);
        Assert.True(trophy.renderer.enabled);

        Game.Tap(trophy);
        Assert.Equal("OpenFeint: achievements", Host.Log.Last());
        Assert.Contains("menu_click", Host.Sounds);
        Game.Tap(leaderb);
        Assert.Equal("OpenFeint: leaderboard 696166", Host.Log.Last());
        // Twitter and Facebook log a touch and swap to the pushed texture while held, then return
        // to the basic texture after release.
        foreach (GameObject go in new[] { twitter, facebook })
        {
            Host.HoldTouch(Host.ScreenPoint(go));
            Host.Step(3);
            Assert.Equal(go.name + " touched", Host.Log.Last());
            Assert.Equal("pushed", go.renderer.material.mainTexture.name);
            Host.ReleaseTouch();
            Host.Step(2);
            Assert.Equal("basic", go.renderer.material.mainTexture.name);
        }
        Game.Tap(store);
        Game.Tap(link);
        // The store link and the web link are opened in tap order, and no other URL is opened.
        Assert.Equal(new[] { "http://phobos.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=000000000", "http://www.daldavex.example/" }, Host.Urls);

        Game.Tap(gear);
        face = Quaternion.Euler(0.5f, -90, 90) * Vector3.forward;
        Game.Until(() => facebook.transform.position == new Vector3(42, 4, 0) && gear.transform.rotation * Vector3.forward == face);
        Assert.False(trophy.renderer.enabled);
    }

    [Fact]
    public void panel_buttons_reach_the_OpenFeint_service()
    {
        // Panel buttons sit at GUI points in two columns (x = 160 and 560) and rows at y = 50 to
        // 450.
        Host.Load("splash");
        Assert.Equal("OpenFeint: dashboard", Press(160, 150));
        Assert.Equal("OpenFeint notification: Notification", Press(160, 250));
        Assert.Equal("OpenFeint: leaderboard 696166", Press(560, 50));
        Assert.Equal("OpenFeint: leaderboards", Press(560, 150));
        Assert.Equal("OpenFeint: achievements", Press(560, 250));
        Assert.Equal("OpenFeint notification: Achievement 915212 unlocked False", Press(160, 450));
        // This button logs nothing but unlocks one achievement, which the count button then
        // reports.
        Assert.Equal("", Press(560, 350));
        Assert.Equal(new[] { "1053142" }, OpenFeintFacade.Unlocked);
        Assert.Equal("OpenFeint notification: You have 0 locked and 1 unlocked achivements", Press(560, 450));
        // The high score button logs nothing until a score has been reported.
        Assert.Equal("", Press(160, 350));
        // Only the score for the matching leaderboard counts: 30 is shown and 99 is ignored.
        OpenFeintController.ReportScore(30, "696166");
        OpenFeintController.ReportScore(99, "other");
        Game.Find("Audio_init").SendMessage("handleLeaderboard", 12L);
        Assert.Equal("OpenFeint notification: Highest score:30", Press(160, 350));
        Assert.Equal("OpenFeint: local player logged in", Press(160, 50));
    }

    [Fact]
    public void statics_Init_only_when_logged_out_ReportScore_only_when_logged_in_and_ViewDashboard()
    {
        Host.Load("splash");
        // Init while logged in does not start OpenFeint again. ViewDashboard still works.
        OpenFeintController.Init();
        OpenFeintController.ViewDashboard();
        Assert.Equal("OpenFeint: dashboard", Host.Log.Last());
        // After the reset, scores are dropped until Init runs again. The second Init logs the
        // second INIT line, and the score 40 is then kept.
        OpenFeintFacade.Reset();
        OpenFeintController.ReportScore(30, "696166");
        Assert.Equal("", Press(160, 350));
        OpenFeintController.Init();
        OpenFeintController.ReportScore(40, "696166");
        Assert.Equal(2, Host.Log.Count(l => l == "---- INIT OpenFeint ----"));
        Assert.Equal("OpenFeint notification: Highest score:40", Press(160, 350));
    }
}
