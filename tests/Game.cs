// The tests' host: a fresh game on the engine stand-in for each test, with the example's scenes,
// and scenes of a test's own for the menus. The engine is static: tests run one at a time.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    /// <summary>
    /// Scene builders a test supplies; cleared on each Start so none carry over to the next test.
    /// </summary>
    static readonly Dictionary<string, Action> own = new Dictionary<string, Action>();

    /// <summary>A fresh start: no objects, no progress, the build's scene list and the example's scenes.</summary>
    public static void Start()
    {
        Host.Reset();
        OpenFeintFacade.Reset();
        own.Clear();
        Host.Scenes = Scenes.BuildList();
        Host.Builder = scene =>
        {
            Action build;
            // A test's own scene wins over the example's scene of the same name.
            if (own.TryGetValue(scene, out build)) build();
            else Scenes.Build(scene);
        };
    }

    /// <summary>Builds that scene with the test's own objects instead of the example's.</summary>
    public static void Scene(string name, Action build) { own[name] = build; }

    /// <summary>Loads a level as the player finds it after the splash: Audio_init kept, blueprint seen.</summary>
    public static BlobScript Level(string level)
    {
        // Splash comes first so Audio_init exists, as it does after the real splash.
        Host.Load("splash");
        // Every blueprint is marked as seen, so none of them is shown in the level.
        foreach (string b in new[] { "gas", "orb", "magnet", "steam", "rotate", "fire", "teleport", "heavy", "gear", "gravity" })
            PlayerPrefs.SetInt("blueprint_" + b, 1);
        Host.Load(level);
        return GameObject.Find("Blob").GetComponent<BlobScript>();
    }

    /// <summary>Tap an object as the player does, through cameratouchtomouse.</summary>
    public static void Tap(GameObject go) { Host.Tap(Host.ScreenPoint(go)); }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>Whether achievement number a (as the scripts send it to handleAchievement) reached OpenFeint.</summary>
    public static bool Reached(int a)
    {
        object submitter = Find("Audio_init").GetComponent<Achievement_submitter>();
        // The scripts number achievements from 1, hence a - 1 into aIdList.
        int[] ids = (int[])typeof(Achievement_submitter).GetField("aIdList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(submitter);
        return OpenFeintFacade.Unlocked.Contains(ids[a - 1].ToString());
    }

    /// <summary>Starts a loaded level with a touch where no gadget is.</summary>
    public static void Begin() { Host.Tap(Empty); }

    public static readonly Vector2 Empty = new Vector2(900, 60);

    public static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

    /// <summary>Steps frames until the condition holds; fails after the limit.</summary>
    public static void Until(Func<bool> condition, int frames = 3000)
    {
        // The condition is checked before each step, so one that already holds costs no frame.
        for (int i = 0; i < frames && !condition(); i++) Host.Step();
        Assert.True(condition(), "the game did not get there in " + frames + " frames");
    }
}
