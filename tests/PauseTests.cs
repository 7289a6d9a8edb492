/*
 * Tests for the pause menu and the skip-level menu. Each test loads a level through Game, advances
 * frames with Host, opens pause with a click at a fixed screen point or with Escape, and taps
 * named objects. The assertions check which objects Game.Find returns, Time.timeScale, the loaded
 * level name, orb counts in PlayerPrefs and recorded sounds. PauseAndSkip is the shared path into
 * the skip menu.
 */
using UnityEngine;
using Xunit;

// The pause menu and skipping a level.
public class PauseTests
{
    /// <summary>
    /// xUnit creates a new instance for every fact, so Game.Start runs before each test.
    /// </summary>
    public PauseTests() { Game.Start(); }

    /// <summary>
    /// An object counts as shown only while Game.Find returns it by name.
    /// </summary>
    static bool Shown(string name) { return Game.Find(name) != null; }

    static void PauseAndSkip(string level)
    {
        Game.Level(level);
        Game.Begin();
        // Five frames run before the click that opens the pause menu; the first test uses the same
        // click.
        Host.Step(5);
        Host.Click(new Vector2(900, 50));
        Host.Step();
        // One step after the tap lets the skip menu appear before the caller asserts on it.
        Game.Tap(Game.Find("PauseSkip"));
        Host.Step();
    }

    [Fact]
    public void pause_icon_stops_time_and_resume_hides_the_menu()
    {
        BlobScript blob = Game.Level("level_sky_01");
        Assert.False(Shown("PauseResume"));
        Game.Begin();
        Host.Step(5);
        Host.Click(new Vector2(900, 50));
        Host.Step(2);
        // Pausing sets the time scale to 0, and resuming restores 1.5 rather than 1.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseResume") && Shown("PauseSkip") && Shown("PauseReplay") && Shown("PauseMainMenu"));
        Assert.DoesNotContain(Host.Draws, d => d.content == "pause_icon");
        Game.Tap(Game.Find("PauseResume"));
        // This is checked right after the tap, before any step, but the menu only disappears after
        // the next step.
        Assert.Equal(1.5f, Time.timeScale);
        Host.Step();
        Assert.False(Shown("PauseResume") || Shown("PauseSkip"));
        Assert.False(blob.GetComponent<pause_menu>().enabled);
        Assert.Contains(Host.Draws, d => d.content == "pause_icon");
    }

    [Fact]
    public void escape_pauses_menu_key_resumes_and_pause_menu_replays_or_leaves()
    {
        Game.Level("level_dusk_03");
        Game.Begin();
        Host.PressKey(KeyCode.Escape);
        Host.Step(2);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PauseResume"));
        // The Menu key resumes the game, just as the Resume button does.
        Host.PressKey(KeyCode.Menu);
        Host.Step(2);
        Assert.Equal(1.5f, Time.timeScale);
        Assert.False(Shown("PauseResume"));
        Host.PressKey(KeyCode.Escape);
        Host.Step(2);
        Game.Tap(Game.Find("PauseReplay"));
        Host.Step();
        Assert.Equal("level_dusk_03", Application.loadedLevelName);
        // Replaying the level leaves time at 0 with no menu shown, so Game.Begin runs again before
        // the next pause.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Shown("PauseResume"));
        Game.Begin();
        Host.PressKey(KeyCode.Escape);
        Host.Step(2);
        Game.Tap(Game.Find("PauseMainMenu"));
        Host.Step();
        Assert.Equal("level_select", Application.loadedLevelName);
        // Leaving through the main-menu button stores 3 under returned_from_game.
        Assert.Equal(3, PlayerPrefs.GetInt("returned_from_game"));
    }

    [Fact]
    public void skip_menu_unlocks_the_next_level_for_three_orbs()
    {
        PlayerPrefs.SetInt("total_orbs_colleced", 5);
        PlayerPrefs.SetInt("a_spender", 27);
        PauseAndSkip("level_sky_04");
        Assert.True(Shown("PrefabUnlockLevelText(Clone)") && Shown("PrefabUnlockButton(Clone)") && Shown("PrefabUnlockOrbPrice(Clone)"));
        Assert.False(Shown("PrefabUnlockNoOrbs(Clone)") || Shown("PrefabUnlockAlready(Clone)") || Shown("PauseResume"));
        Assert.Equal("5", Game.Text("PrefabUnlockOrbAmount(Clone)"));
        // With 5 orbs and a price of 3, unlocking leaves 5 - 3 = 2 orbs and loads level_sky_05.
        Assert.Equal("3", Game.Text("PrefabUnlockOrbPrice(Clone)"));
        Game.Tap(Game.Find("PrefabUnlockButton(Clone)"));
        Host.Step();
        Assert.Equal("level_sky_05", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("total_orbs_colleced"));
        Assert.Contains("unlock", Host.Sounds);
        Assert.True(Game.Reached(14) && Game.Reached(17));
    }

    [Fact]
    public void skip_menu_states_and_cancel_back_to_the_pause_menu()
    {
        PlayerPrefs.SetInt("total_orbs_colleced", 2);
        // Here 2 orbs is below the price of 3, so the no-orbs text appears instead of the unlock
        // button.
        PlayerPrefs.SetInt("level_sky_05_score", -1);
        PauseAndSkip("level_sky_04");
        Assert.True(Shown("PrefabUnlockNoOrbs(Clone)"));
        Assert.False(Shown("PrefabUnlockButton(Clone)") || Shown("PrefabUnlockAlready(Clone)") || Shown("PrefabUnlockLevelText(Clone)"));
        // Cancel brings back the pause menu at once, with no step needed.
        Game.Tap(Game.Find("PrefabCancel(Clone)"));
        Assert.False(Shown("PrefabUnlockNoOrbs(Clone)") || Shown("PrefabCancel(Clone)"));
        Assert.True(Shown("PauseResume") && Shown("PauseSkip"));
        Game.Tap(Game.Find("PauseSkip"));
        Assert.True(Shown("PrefabCancel(Clone)"));
        Assert.False(Shown("PauseResume"));

        PlayerPrefs.SetInt("total_orbs_colleced", 9);
        // A score of 0 for level_sky_09 makes the next level count as already unlocked, so neither
        // a price nor a button is shown.
        PlayerPrefs.SetInt("level_sky_09_score", 0);
        PauseAndSkip("level_sky_08");
        Assert.True(Shown("PrefabUnlockAlready(Clone)"));
        Assert.False(Shown("PrefabUnlockButton(Clone)") || Shown("PrefabUnlockNoOrbs(Clone)") || Shown("PrefabUnlockOrbPrice(Clone)"));
        Game.Tap(Game.Find("PrefabCancel(Clone)"));
        Game.Tap(Game.Find("PauseResume"));
        Host.Step();
        Assert.False(Shown("PauseResume") || Shown("PrefabCancel(Clone)"));
    }
}
