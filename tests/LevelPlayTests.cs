using System.Linq;
using UnityEngine;
using Xunit;

// J1-J4: blueprint, start and HUD, death and respawn, orbs.
public class LevelPlayTests
{
    static readonly Vector2 empty = new Vector2(900, 60);

    public LevelPlayTests() { Game.Start(); }

    [Fact]
    public void J1_first_level_of_a_mechanic_shows_its_blueprint_once()
    {
        Host.Load("splash");
        Host.Load("level_sky_01");
        Host.Step();
        Assert.Equal("blueprint_gas", Application.loadedLevelName);
        Host.Tap(empty);
        Host.Step();
        Assert.Equal("level_sky_01", Application.loadedLevelName);
        Assert.True(PlayerPrefs.HasKey("blueprint_gas"));
        Host.Load("level_sky_01");
        Host.Step();
        Assert.Equal("level_sky_01", Application.loadedLevelName);
        Host.Load("blueprint_gas");
        Host.Tap(empty);
        Host.Step();
        Assert.Equal("level_select", Application.loadedLevelName);
    }
}
