// The host's scenes: what the Unity editor's scene files would hold, built in code with blank
// textures, for the splash (Audio_init), the blueprints and the levels. The scripts are the game's.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The order of the worlds here is the play order of their levels in BuildList.
    /// </summary>
    static readonly string[] worlds = { "sky", "green", "dusk", "snow", "mystery" };
    /// <summary>
    /// Each name here becomes a "blueprint_" scene, ten in all.
    /// </summary>
    static readonly string[] blueprints = { "gas", "orb", "magnet", "steam", "rotate", "fire", "teleport", "heavy", "gear", "gravity" };

    /// <summary>The build's scene list: menus, blueprints, the 60 levels in play order, then outro and credits.</summary>
    public static string[] BuildList()
    {
        // An index in this array is what Engine.Load stores in Application.loadedLevel. The four
        // names here take 0 to 3 and the blueprints 4 to 13, so level_sky_01 is 14,
        // level_mystery_12 is 73, outro is 74 and credits is 75.
        List<string> list = new List<string> { "splash", "main_menu", "level_select", "level_intro" };
        foreach (string b in blueprints) list.Add("blueprint_" + b);
        // i.ToString("00") gives "01" to "12", the two-digit ending that Program reads back as the
        // level number.
        foreach (string w in worlds)
            for (int i = 1; i <= 12; i++) list.Add("level_" + w + "_" + i.ToString("00"));
        list.Add("outro");
        list.Add("credits");
        return list.ToArray();
    }

    /// <summary>Builds the scene of that name; other scenes are left empty.</summary>
    public static void Build(string scene)
    {
        // Engine.Load calls this through Host.Builder while its building counter is raised, so no
        // Awake runs until the whole scene exists. The splash scene holds only Audio_init. The
        // names level_select and level_intro also start with "level_", but they stay empty.
        if (scene == "splash") AudioInit();
        else if (scene.StartsWith("blueprint_")) Blueprint();
        else if (scene.StartsWith("level_") && scene != "level_select" && scene != "level_intro") Level();
    }

    /// <summary>
    /// Makes one Texture2D per name, in the order given; each texture carries only its name.
    /// </summary>
    static Texture2D[] Textures(params string[] names) { return Array.ConvertAll(names, n => new Texture2D(n)); }

    /// <summary>
    /// A null tag leaves the object's default tag. The position is set first, then the components
    /// are added in the order given.
    /// </summary>
    public static GameObject Make(string name, string tag, Vector3 position, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (tag != null) go.tag = tag;
        go.transform.position = position;
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    /// <summary>
    /// The 2-by-2 scale makes the unit BoxCollider span 2 by 2 world units around the position,
    /// because Collider.Box multiplies size by the lossy scale.
    /// </summary>
    static GameObject Button(string name, string tag, Vector3 position, Type script)
    {
        GameObject go = Make(name, tag, position, typeof(Renderer), typeof(BoxCollider), script);
        go.transform.localScale = new Vector3(2, 2, 1);
        return go;
    }

    /// <summary>Audio_init, as the splash scene makes it once and keeps it.</summary>
    public static GameObject AudioInit()
    {
        return Make("Audio_init", null, Vector3.zero, typeof(StayAlive), typeof(Achievement_submitter), typeof(OpenFeintController), typeof(AdBanner));
    }

    public static GameObject Camera()
    {
        // The camera is tagged MainCamera, the tag Camera.main looks for. It sits at z -10, nearer
        // the viewer than everything else here, which lies between z 0 and -6.
        GameObject cam = Make("Main Camera", "MainCamera", new Vector3(0, 0, -10), typeof(Camera), typeof(cameratouchtomouse));
        // An orthographic size of 12 makes the screen height span 24 world units in
        // ScreenPointToRay, from y -12 to y 12 around the camera.
        cam.camera.orthographicSize = 12;
        return cam;
    }

    static void Blueprint()
    {
        Camera();
        Make("Blueprint", null, Vector3.zero, typeof(Renderer), typeof(BluePrint));
        Button("BlueprintExit", null, new Vector3(14, -8, -1), typeof(BluePrintExit));
    }

    static GameObject Prefab(string name, string tag, params Type[] components)
    {
        // Engine.Clone names clones of what this returns with "(Clone)" added, such as
        // "PrefabNextLevel(Clone)", which is the name Program searches for.
        return Host.Prefab(Make(name, tag, Vector3.zero, components));
    }

    static GameObject ButtonPrefab(string name, string tag, Type script)
    {
        // Gives the prefab the same renderer, box collider and 2-by-2 scale as Button.
        GameObject go = Prefab(name, tag, typeof(Renderer), typeof(BoxCollider), script);
        go.transform.localScale = new Vector3(2, 2, 1);
        return go;
    }

    /// <summary>A level: the blob with its scripts above a fire, an orb and the star vortex; HUD, pause and skip menus.
    /// Upside down in level_mystery_12, whose gravity is inverted.</summary>
    static void Level()
    {
        // Engine.Load sets Application.loadedLevelName before calling the builder, so it already
        // holds the new name here. up is -1 only in level_mystery_12 and mirrors every height
        // below: the blob starts at y -10 instead of 10.
        float up = Application.loadedLevelName == "level_mystery_12" ? -1 : 1;
        Camera();
        // The Rigidbody makes the blob fall under gravity in Engine.PhysicsStep. It also lets
        // trigger messages pass between the blob and the fire, orb, star and bottom, since Engine
        // skips pairs where neither collider has a body.
        GameObject blob = Make("Blob", "Collecter", new Vector3(0, 10 * up, 0), typeof(Renderer), typeof(Rigidbody), typeof(SphereCollider));
        // The fields below are set after AddComponent but still before BlobScript's Awake, which
        // waits for the end of the build.
        BlobScript script = Add<BlobScript>(blob);
        script.skins = Textures("skin_a", "skin_b", "skin_c");
        script.faces = Textures("face_normal", "face_up", "face_down");
        script.pause_icon = new Texture2D("pause_icon");
        script.start_icon = new Texture2D("start_icon");
        script.custom_button = new GUIStyle();
        script.dead_green = Prefab("PrefabDeadBlobGreen", null, typeof(Renderer), typeof(DeathBlobAnimation));
        script.dead_black = Prefab("PrefabDeadBlobBlack", null, typeof(Renderer), typeof(DeathBlobAnimation));
        script.dead_green.GetComponent<DeathBlobAnimation>().ani_frames = Textures("splat1", "splat2", "splat3", "splat4");
        script.dead_black.GetComponent<DeathBlobAnimation>().ani_frames = Textures("puff1", "puff2", "puff3", "puff4");
        script.orb_show = Prefab("PrefabOrbShow", null, typeof(Renderer), typeof(TextMesh), typeof(orb_shower_script));
        script.orb_show_pos = new Vector3(8, 8, -2);
        // pause_menu and split_menu start disabled. Engine.Frame runs Start, Update and OnGUI only
        // for enabled scripts, so both stay idle until something enables them.
        Add<pause_menu>(blob).enabled = false;
        split_menu split = Add<split_menu>(blob);
        split.enabled = false;
        split.next_level_but = ButtonPrefab("PrefabNextLevel", null, typeof(split_next_level_button));
        split.next_level_but_pos = new Vector3(6, -4, -5);
        split.replay_but = ButtonPrefab("PrefabReplay", null, typeof(split_replay_button));
        split.replay_but_pos = new Vector3(0, -4, -5);
        split.main_menu_but = ButtonPrefab("PrefabMainMenu", null, typeof(split_main_menu_button));
        split.main_menu_but_pos = new Vector3(-6, -4, -5);
        split.star = Prefab("PrefabStar", null, typeof(Renderer));
        split.star1_pos = new Vector3(-3, 4, -5);
        split.star2_pos = new Vector3(0, 4, -5);
        split.star3_pos = new Vector3(3, 4, -5);
        split.time_text = Prefab("PrefabTimeText", null, typeof(Renderer), typeof(TextMesh));
        split.time_text_pos = new Vector3(-3, 0, -5);
        split.deads_text = Prefab("PrefabDeadsText", null, typeof(Renderer), typeof(TextMesh));
        split.deads_text_pos = new Vector3(3, 0, -5);

        // Skin and Facee sit at the blob's height, 0.1 and 0.2 nearer the camera, and become the
        // blob's children.
        Make("Skin", null, new Vector3(0, 10 * up, -0.1f), typeof(Renderer)).transform.parent = blob.transform;
        Make("Facee", null, new Vector3(0, 10 * up, -0.2f), typeof(Renderer)).transform.parent = blob.transform;
        // The timer and clock stay at the top right, at y 10, in every level, including the
        // upside-down one.
        Make("Timer Text", null, new Vector3(10, 10, -1), typeof(Renderer), typeof(TextMesh), typeof(Timer));
        Make("Clock_icon", null, new Vector3(9, 10, -1), typeof(Renderer));

        // The fire is a trigger 5 units under the blob's start. With the blob's 0.5 radius and the
        // fire's 1-unit box, their bounds meet once the blob's centre reaches y 6 or lower.
        GameObject fire = Make("Fire", "Destroyer", new Vector3(0, 5 * up, 0), typeof(Renderer), typeof(BoxCollider), typeof(FireChange));
        fire.collider.isTrigger = true;
        fire.GetComponent<FireChange>().always_on = false;
        // The orb sits at the origin, on the same vertical line as the blob, fire and star,
        // between the fire and the star.
        GameObject orb = Make("Orb", "Orb", new Vector3(0, 0, 0), typeof(Renderer), typeof(SphereCollider), typeof(orb_logic));
        orb.collider.isTrigger = true;
        // The star's box is set to 2 by 2, so its trigger reaches 1 unit either side of its centre
        // in x and y.
        GameObject star = Make("Star", "Star", new Vector3(0, -5 * up, 0), typeof(Renderer), typeof(BoxCollider), typeof(Vortex_rotate));
        star.collider.isTrigger = true;
        ((BoxCollider)star.collider).size = new Vector3(2, 2, 1);
        // A unit box scaled to 100 by 1 by 10 lies 30 units down, below everything else, as a wide
        // Destroyer trigger.
        GameObject bottom = Make("Destroyer_bottom", "Destroyer", new Vector3(0, -30 * up, 0), typeof(BoxCollider));
        bottom.collider.isTrigger = true;
        bottom.transform.localScale = new Vector3(100, 1, 10);

        // The pause buttons are scene objects tagged PauseMenu. The replay and main-menu buttons
        // use the same scripts as the level-done menu.
        Button("PauseResume", "PauseMenu", new Vector3(0, 4, -5), typeof(pause_resume_button));
        Button("PauseReplay", "PauseMenu", new Vector3(-6, 0, -5), typeof(split_replay_button));
        Button("PauseMainMenu", "PauseMenu", new Vector3(6, 0, -5), typeof(split_main_menu_button));
        pause_skip_button skip = Button("PauseSkip", "PauseMenu", new Vector3(0, -4, -5), typeof(pause_skip_button)).GetComponent<pause_skip_button>();
        // The skip menu's parts are prefabs tagged SkipMenu, each set together with its own
        // position field.
        skip.skip_level_but = ButtonPrefab("PrefabUnlockButton", "SkipMenu", typeof(unlock_button));
        skip.skip_level_but_pos = new Vector3(4, -6, -6);
        skip.cancel_but = ButtonPrefab("PrefabCancel", "SkipMenu", typeof(cancel_button));
        skip.cancel_but_pos = new Vector3(-4, -6, -6);
        skip.skip_level_text = Prefab("PrefabUnlockLevelText", "SkipMenu", typeof(Renderer));
        skip.skip_level_text_pos = new Vector3(0, 2, -6);
        skip.not_enough_orbs_text = Prefab("PrefabUnlockNoOrbs", "SkipMenu", typeof(Renderer));
        skip.not_enough_orbs_text_pos = new Vector3(0, 2, -6);
        skip.already_unlocked_text = Prefab("PrefabUnlockAlready", "SkipMenu", typeof(Renderer));
        skip.already_unlocked_text_pos = new Vector3(0, 2, -6);
        skip.skip_level_bg = Prefab("PrefabUnlockBg", "SkipMenu", typeof(Renderer));
        skip.skip_level_bg_pos = new Vector3(0, 0, -5.5f);
        skip.mini_orb = Prefab("PrefabMiniOrb", "SkipMenu", typeof(Renderer));
        skip.mini_orb1_pos = new Vector3(-2, -2, -6);
        skip.mini_orb2_pos = new Vector3(8, 8, -6);
        skip.orb_price = Prefab("PrefabUnlockOrbPrice", "SkipMenu", typeof(Renderer), typeof(TextMesh), typeof(orb_price_change));
        skip.orb_price.GetComponent<TextMesh>().text = "3";
        skip.orb_price_pos = new Vector3(-1, -2, -6);
        skip.orb_amount = Prefab("PrefabUnlockOrbAmount", "SkipMenu", typeof(Renderer), typeof(TextMesh));
        skip.orb_amount_pos = new Vector3(9, 8, -6);
    }
}
