// The start: plays a level of Foozles on the engine stand-in and prints what the game's scripts
// did. Usage: dotnet run --project example [level_<world>_NN]   (default level_sky_01)
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    static readonly Vector2 middle = new Vector2(900, 60); // a touch where no gadget is

    public static int Main(string[] args)
    {
        string level = args.Length > 0 ? args[0] : "level_sky_01";
        Host.Reset();
        Host.Scenes = Scenes.BuildList();
        Host.Builder = Scenes.Build;
        // Only names in the build list that start with "level_" are played; "level_select" and
        // "level_intro" also start that way, but Scenes.Build leaves them empty too, so they are
        // turned away. Any other name ends the run with exit code 2.
        if (Array.IndexOf(Host.Scenes, level) < 0 || !level.StartsWith("level_") || level == "level_select" || level == "level_intro")
        {
            Console.Error.WriteLine("no such level: " + level);
            return 2;
        }
        Host.Load("splash");
        Host.Load(level);
        Host.Step();
        // If the first frame ended in a scene other than the one asked for, one touch and one more
        // frame are spent there before play.
        if (Application.loadedLevelName != level)
        {
            Console.WriteLine("BlobScript asked for " + Application.loadedLevelName + ": a touch there leads on");
            Host.Tap(middle);
            Host.Step();
        }
        Console.WriteLine("playing " + Application.loadedLevelName + "; a touch starts it");
        Host.Tap(middle);
        Console.WriteLine("game speed " + Time.timeScale);

        // no touch: the fire stays big and deadly; then hold the touch to shrink it until the level is done
        int frames = 0;
        while (!Host.Sounds.Contains("burning") && frames++ < 500) Host.Step();
        // Engine.Frame adds frameTime times timeScale to Time.time each frame, so at a game speed
        // of 0.5 each 0.02 s frame adds only 0.01 s.
        Console.WriteLine("the blob fell into the fire at " + Time.time.ToString("f2") + " s of game time");
        Host.HoldTouch(middle);
        // The counter restarts. With the touch held, up to 2000 frames run, stopping once a clone
        // of the PrefabNextLevel prefab exists; Engine.Clone adds "(Clone)" to the name.
        frames = 0;
        while (GameObject.Find("PrefabNextLevel(Clone)") == null && frames++ < 2000) Host.Step();
        Host.ReleaseTouch();
        Host.Step();

        Console.WriteLine();
        Console.WriteLine("log:");
        foreach (string line in Host.Log) Console.WriteLine("  " + line);
        Console.WriteLine("sounds: " + string.Join(", ", Host.Sounds));
        // The star prefab gets no tag in Scenes.Level, so its clones are looked for among untagged
        // objects and picked out by name.
        Console.WriteLine("level-done screen: time " + Text("PrefabTimeText(Clone)") + ", deaths " + Text("PrefabDeadsText(Clone)")
            + ", stars shown " + GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "PrefabStar(Clone)"));
        Console.WriteLine("stored: stars " + PlayerPrefs.GetInt(level + "_score") + ", best time " + PlayerPrefs.GetFloat(level + "BestTime").ToString("f2")
            + ", deaths " + PlayerPrefs.GetInt(level + "_rips") + ", orb " + PlayerPrefs.HasKey(level + "_orb_collected")
            + ", orbs in all " + PlayerPrefs.GetInt("total_orbs_colleced"));
        // The last two characters are the level number, which is two digits in every name
        // BuildList makes: "level_sky_01" gives 1.
        int n = int.Parse(level.Substring(level.Length - 2));
        // Each world has 12 levels, so the twelfth has no next level within its world.
        if (n < 12)
        {
            // For example, "level_sky_01" gives "level_sky_02"; the "00" format keeps the leading
            // zero.
            string next = level.Substring(0, level.Length - 2) + (n + 1).ToString("00");
            // The next level counts as open only when its score key exists and holds zero or more.
            Console.WriteLine("next level " + next + " open: " + (PlayerPrefs.GetInt(next + "_score") >= 0 && PlayerPrefs.HasKey(next + "_score")));
        }
        Console.WriteLine("achievements reached OpenFeint: " + string.Join(", ", OpenFeintFacade.Unlocked));
        // The exit code is 0 when the level-done button is there at the end, and 1 otherwise.
        return GameObject.Find("PrefabNextLevel(Clone)") != null ? 0 : 1;
    }

    static string Text(string name)
    {
        GameObject go = GameObject.Find(name);
        // A missing object shows as "-".
        return go == null ? "-" : go.GetComponent<TextMesh>().text;
    }
}
