/*
 * Plays levels to their star, or calls split_menu.levelDone directly, and checks the done screen
 * and what it stores. That covers stars, best time, deaths, unlock keys for the next level and
 * world, the leaderboard score and achievements. Finish reaches the screen by switching off Fire,
 * starting the level and waiting for the next-level prefab. The button tests then tap the prefabs
 * it spawned and check the scene that loads, along with the returned_from_game and carousel keys
 * it leaves behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level-done screen, what it stores, and its buttons.
public class LevelDoneTests
{
    public LevelDoneTests() { Game.Start(); }

    /// <summary>
    /// Fire is switched off so the blob reaches the star without burning. The level counts as done
    /// once a PrefabNextLevel clone exists.
    /// </summary>
    static BlobScript Finish(string level)
    {
        BlobScript blob = Game.Level(level);
        Game.Find("Fire").active = false;
        Game.Begin();
        Game.Until(() => Game.Find("PrefabNextLevel(Clone)") != null);
        return blob;
    }

    /// <summary>
    /// Counts spawned star prefabs. If levelDone runs again in the same scene, these add up.
    /// </summary>
    static int Stars() { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "PrefabStar(Clone)"); }

    static long BestScore()
    {
        // Reads the score of the first entry the facade returns for leaderboard 696166.
        AndroidJavaObject scores = new OpenFeintFacade().GetHighScoresFromLeaderBoardId("696166");
        return scores.Call<AndroidJavaObject>("get", new object[] { 0 }).Get<long>("score");
    }

    [Fact]
    public void star_ends_the_level_stores_the_result_and_shows_it()
    {
        PlayerPrefs.SetInt("level_green_03_score", 2);
        Finish("level_sky_01");
        // The done screen freezes time and hides the timer. A run of 1 to 3 seconds is stored as
        // the best time and shown with two decimals.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.Find("Timer Text").renderer.enabled);
        float best = PlayerPrefs.GetFloat("level_sky_01BestTime");
        Assert.InRange(best, 1f, 3f);
        Assert.Equal(best.ToString("f2"), Game.Text("PrefabTimeText(Clone)"));
        Assert.Equal("0", Game.Text("PrefabDeadsText(Clone)"));
        // A fast run without deaths scores 3 stars and stores 0 rips. The next level gets a score
        // key, which the test takes as the next level opening.
        Assert.Equal(3, PlayerPrefs.GetInt("level_sky_01_score"));
        Assert.Equal(3, Stars());
        Assert.Equal(0, PlayerPrefs.GetInt("level_sky_01_rips"));
        Assert.True(PlayerPrefs.HasKey("level_sky_02_score"));
        Assert.NotNull(Game.Find("PrefabReplay(Clone)"));
        Assert.NotNull(Game.Find("PrefabMainMenu(Clone)"));
        // A best score of 5 reaches the leaderboard, along with achievements 3 and 5 but not 6,
        // the slow-level one.
        Assert.Equal(5, BestScore());
        Assert.True(Game.Reached(3) && Game.Reached(5));
        Assert.False(Game.Reached(6));
        // The Menu key opens no pause on the done screen.
        Host.PressKey(KeyCode.Menu);
        Host.Step(2);
        Assert.Null(Game.Find("PauseResume"));
    }

    [Fact]
    public void slow_level_gets_one_star_and_its_achievement()
    {
        BlobScript blob = Game.Level("level_sky_03");
        Game.Find("Fire").active = false;
        // Moves the star far below and widens its collider, with the bottom destroyer off, so the
        // blob falls for a long time before touching it.
        Game.Find("Star").transform.position = new Vector3(0, -2100, 0);
        ((BoxCollider)Game.Find("Star").collider).size = new Vector3(2, 20, 1);
        Game.Find("Destroyer_bottom").active = false;
        Game.Begin();
        Game.Until(() => Game.Find("PrefabNextLevel(Clone)") != null, 2000);
        Assert.Equal(1, PlayerPrefs.GetInt("level_sky_03_score"));
        Assert.Equal(1, Stars());
        Assert.True(Game.Reached(6));
        Assert.False(Game.Reached(3) || Game.Reached(5));
    }

    [Fact]
    public void star_limits_keep_the_best_score_and_time()
    {
        split_menu split = Game.Level("level_sky_05").GetComponent<split_menu>();
        PlayerPrefs.SetInt("level_sky_06_score", 2);
        // Calls levelDone directly with a set time and death count: 15 s with 4 deaths gives 2
        // stars.
        split.time_attemp = 15f;
        split.setDeads(4);
        split.levelDone();
        Assert.Equal(2, PlayerPrefs.GetInt("level_sky_05_score"));
        Assert.Equal(15f, PlayerPrefs.GetFloat("level_sky_05BestTime"));
        Assert.Equal(4, PlayerPrefs.GetInt("level_sky_05_rips"));
        // The next level's preset score of 2 is left as it is, not reset.
        Assert.Equal(2, PlayerPrefs.GetInt("level_sky_06_score"));
        // A worse run of 25 s with 1 death keeps the score of 2 and best time of 15, but rips
        // takes the latest count, 1.
        split.time_attemp = 25f;
        split.setDeads(1);
        split.levelDone();
        Assert.Equal(2, PlayerPrefs.GetInt("level_sky_05_score"));
        Assert.Equal(15f, PlayerPrefs.GetFloat("level_sky_05BestTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_sky_05_rips"));
        // 10 s gives 3 stars and a new best time of 10.
        split.time_attemp = 10f;
        split.levelDone();
        Assert.Equal(3, PlayerPrefs.GetInt("level_sky_05_score"));
        Assert.Equal(10f, PlayerPrefs.GetFloat("level_sky_05BestTime"));
        // The stars from all three calls stay in the scene: 2 + 1 + 3.
        Assert.Equal(2 + 1 + 3, Stars());
    }

    [Fact]
    public void twelfth_level_opens_the_next_world_to_buy_and_mystery_opens_nothing()
    {
        // The first snow level is preset to -1 and stays -1. Finishing dusk 12 only marks
        // WorldSnow as can-be-unlocked and creates no dusk 13 key.
        PlayerPrefs.SetInt("level_snow_01_score", -1);
        Game.Level("level_dusk_12").GetComponent<split_menu>().levelDone();
        Assert.Equal(1, PlayerPrefs.GetInt("WorldSnow_canbeunlocked"));
        Assert.False(PlayerPrefs.HasKey("level_dusk_13_score"));
        Assert.Equal(-1, PlayerPrefs.GetInt("level_snow_01_score"));
        int keys = 0;
        // Mystery 12 creates neither a level 13 key nor a canbeunlocked key for any of the four
        // worlds listed.
        Game.Level("level_mystery_12").GetComponent<split_menu>().levelDone();
        Assert.False(PlayerPrefs.HasKey("level_mystery_13_score"));
        foreach (string w in new[] { "Sky", "Green", "Dusk", "Mystery" }) keys += PlayerPrefs.HasKey("World" + w + "_canbeunlocked") ? 1 : 0;
        Assert.Equal(0, keys);
    }

    [Fact]
    public void next_replay_and_main_menu_buttons()
    {
        Finish("level_sky_01");
        Game.Tap(Game.Find("PrefabNextLevel(Clone)"));
        Host.Step();
        Assert.Equal("level_sky_02", Application.loadedLevelName);
        Finish("level_sky_02");
        // Replay reloads the same level, and the done screen's prefabs are gone after the reload.
        Game.Tap(Game.Find("PrefabReplay(Clone)"));
        Host.Step();
        Assert.Equal("level_sky_02", Application.loadedLevelName);
        Assert.Null(Game.Find("PrefabReplay(Clone)"));
        Finish("level_dusk_04");
        Game.Tap(Game.Find("PrefabMainMenu(Clone)"));
        Host.Step();
        Assert.Equal("level_select", Application.loadedLevelName);
        // Main menu leaves returned_from_game at 3. The three button taps played menu_click three
        // times.
        Assert.Equal(3, PlayerPrefs.GetInt("returned_from_game"));
        Assert.Equal(3, Host.Sounds.Count(s => s == "menu_click"));
    }

    [Fact]
    public void escape_goes_to_the_world_and_twelfth_level_moves_the_carousel()
    {
        Finish("level_green_05");
        // Escape on the done screen goes to level_select with returned_from_game set to 2.
        Host.PressKey(KeyCode.Escape);
        Host.Step(2);
        Assert.Equal("level_select", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("returned_from_game"));
        // With the carousel preset to -40 and index -1, next on a twelfth level shifts them to -80
        // and -2, and sets returned_from_game to 0.
        PlayerPrefs.SetFloat("swype_position", -40f);
        PlayerPrefs.SetInt("swype_position2", -1);
        Finish("level_green_12");
        Game.Tap(Game.Find("PrefabNextLevel(Clone)"));
        Host.Step();
        Assert.Equal("level_select", Application.loadedLevelName);
        Assert.Equal(-80f, PlayerPrefs.GetFloat("swype_position"));
        Assert.Equal(-2, PlayerPrefs.GetInt("swype_position2"));
        Assert.Equal(0, PlayerPrefs.GetInt("returned_from_game"));
        // Next on mystery 12 loads the outro instead of level_select.
        Finish("level_mystery_12");
        Game.Tap(Game.Find("PrefabNextLevel(Clone)"));
        Host.Step();
        Assert.Equal("outro", Application.loadedLevelName);
    }
}
