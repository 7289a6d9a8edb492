/*
 * Plays real levels through Game.Level and checks what the player meets. That covers the blueprint
 * on a mechanic's first level, the wait for a starting touch, the HUD, deaths by fire and by other
 * hazards with their splats, respawn and counters, and orb collection. Hazards are switched off,
 * renamed or added at runtime so the blob falling from its start meets only the one under test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Blueprint, start and HUD, death and respawn, orbs.
public class LevelPlayTests
{
    public LevelPlayTests() { Game.Start(); }

    /// <summary>
    /// Whether any draw Host recorded shows that texture name as its content.
    /// </summary>
    static bool Drawn(string texture) { return Host.Draws.Any(d => d.content == texture); }

    [Fact]
    public void first_level_of_a_mechanic_shows_its_blueprint_once()
    {
        // Without Game.Level's preset blueprint keys, the first load of level_sky_01 switches to
        // blueprint_gas after one step.
        Host.Load("splash");
        Host.Load("level_sky_01");
        Host.Step();
        Assert.Equal("blueprint_gas", Application.loadedLevelName);
        // A tap returns to the level and marks gas as seen, so the next load stays on the level.
        Host.Tap(Game.Empty);
        Host.Step();
        Assert.Equal("level_sky_01", Application.loadedLevelName);
        Assert.True(PlayerPrefs.HasKey("blueprint_gas"));
        Host.Load("level_sky_01");
        Host.Step();
        Assert.Equal("level_sky_01", Application.loadedLevelName);
        // When the blueprint scene is opened directly, BlueprintExit leads to level_select.
        Host.Load("blueprint_gas");
        Game.Tap(Game.Find("BlueprintExit"));
        Host.Step();
        Assert.Equal("level_select", Application.loadedLevelName);
    }

    [Fact]
    public void level_waits_for_a_touch_then_plays_with_timer_and_pause_icon()
    {
        BlobScript blob = Game.Level("level_sky_01");
        Host.Step(10);
        // Before the first touch the time scale is 0, the blob stays at its start and the start
        // icon is drawn.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drawn("start_icon"));
        Assert.Equal(new Vector3(0, 10, 0), blob.transform.position);
        Game.Begin();
        Assert.Equal(1.5f, Time.timeScale);
        Host.Step(20);
        Assert.False(Drawn("start_icon"));
        Assert.True(Drawn("pause_icon"));
        // The timer shows one decimal place once the level runs.
        Assert.Matches(@"^\d+\.\d$", Game.Text("Timer Text"));
        Assert.True(Game.Find("Timer Text").GetComponent<Timer>().GetTime() > 0.5f);
        Assert.Contains(Game.Find("Skin").renderer.material.mainTexture, blob.skins);
        Assert.Equal("face_down", Game.Find("Facee").renderer.material.mainTexture.name);
    }

    [Fact]
    public void fire_kills_with_a_puff_and_the_blob_respawns()
    {
        BlobScript blob = Game.Level("level_sky_01");
        Game.Begin();
        // Gravity is flipped and the blob sent down at 15 so that it reaches the fire. The death
        // restores gravity to -9.81.
        Physics.gravity = -Physics.gravity;
        blob.rigidbody.velocity = new Vector3(0, -15, 0);
        Game.Until(() => Host.Sounds.Contains("burning"));
        Host.Step();
        // Fire leaves the black splat, not the green one. The blob respawns at its start height,
        // the timer restarts near 0, one death is counted, and achievements 18 and 1 are given.
        Assert.NotNull(Game.Find("PrefabDeadBlobBlack(Clone)"));
        Assert.Null(Game.Find("PrefabDeadBlobGreen(Clone)"));
        Assert.True(blob.transform.position.y > 9.5f);
        Assert.True(Game.Find("Timer Text").GetComponent<Timer>().GetTime() < 0.1f);
        Assert.Equal(-9.81f, Physics.gravity.y);
        Assert.Equal(1, PlayerPrefs.GetInt("a_totaldeadcomrades"));
        Assert.True(Game.Reached(18) && Game.Reached(1));
    }

    [Fact]
    public void other_deaths_splat_and_rare_ones_give_achievements()
    {
        // The counters start from preset values. Renaming Fire to Spikes makes the same hazard
        // kill as a non-fire death, which leaves the green splat and gives achievement 2 but not 1
        // or 18.
        PlayerPrefs.SetInt("a_totaldeadcomrades", 1000);
        PlayerPrefs.SetInt("a_killedin2seconds", 1);
        BlobScript blob = Game.Level("level_sky_01");
        Game.Find("Fire").name = "Spikes";
        Game.Begin();
        Game.Until(() => Game.Find("PrefabDeadBlobGreen(Clone)") != null);
        Assert.True(Game.Reached(2));
        Assert.False(Game.Reached(1) || Game.Reached(18));
        Game.Find("Spikes").active = false;
        // A trigger named Destroyer_Top and tagged Destroyer at y 5 kills the blob on its way
        // down. The test waits for achievement 19 and expects no black splat.
        GameObject top = Scenes.Make("Destroyer_Top", "Destroyer", new Vector3(0, 5, 0), typeof(BoxCollider));
        top.collider.isTrigger = true;
        Game.Until(() => Game.Reached(19));
        Assert.Null(Game.Find("PrefabDeadBlobBlack(Clone)"));
    }

    [Fact]
    public void inverted_gravity_level_restores_its_own_gravity()
    {
        BlobScript blob = Game.Level("level_mystery_12");
        // This level starts with gravity +9.81, and after a fire death gravity is +9.81 again
        // rather than the -9.81 of other levels.
        Assert.Equal(9.81f, Physics.gravity.y);
        Game.Begin();
        Physics.gravity = -Physics.gravity;
        blob.rigidbody.velocity = new Vector3(0, 15, 0);
        Game.Until(() => Host.Sounds.Contains("burning"));
        Assert.Equal(9.81f, Physics.gravity.y);
    }

    [Fact]
    public void orb_is_collected_counted_shown_and_gone_next_visit()
    {
        BlobScript blob = Game.Level("level_sky_01");
        // With fire and star off, the blob meets only the orb.
        Game.Find("Fire").active = false;
        Game.Find("Star").active = false;
        Game.Begin();
        Game.Until(() => Game.Find("PrefabOrbShow(Clone)") != null);
        Host.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("level_sky_01_orb_collected"));
        Assert.Equal(1, PlayerPrefs.GetInt("total_orbs_colleced"));
        Assert.Equal("1", Game.Text("PrefabOrbShow(Clone)"));
        Assert.Contains("orb", Host.Sounds);
        Assert.Null(Game.Find("Orb"));
        Assert.True(Game.Reached(8));
        // 6 / 1.5 + 0.1 = 4.1 seconds of stepping, after which the orb display is gone. On the
        // next load the orb is not there.
        Host.StepSeconds(6 / 1.5f + 0.1f);
        Assert.Null(Game.Find("PrefabOrbShow(Clone)"));
        Host.Load("level_sky_01");
        Assert.Null(Game.Find("Orb"));
    }

    [Fact]
    public void fiftieth_orb_gives_its_achievement()
    {
        // With 49 orbs already counted, the next orb gives achievement 4, and achievement 8 is not
        // reached.
        PlayerPrefs.SetInt("a_collected50orbs", 49);
        Game.Level("level_sky_02");
        Game.Find("Fire").active = false;
        Game.Begin();
        Game.Until(() => Game.Reached(4));
        Assert.False(Game.Reached(8));
    }
}
