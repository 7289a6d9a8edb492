/*
 * xUnit tests for the force, bubble, vanish-block, scenery and emitter scripts. Each test builds a
 * small scene through Host.Build with the Obj, Zone, Blob and Bubble helpers, then steps frames
 * and holds or releases touches through Host. It checks velocities, positions, gravity, renderer
 * textures and colours, Host.Sounds and which clones exist. Obj fills each script's public fields
 * by their type, so textures and links need no per-test setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Forces, bubbles, vanish blocks, scenery. Levels run at game speed 1.5, as BlobScript sets it.
public class ForcesSceneryTests
{
    public ForcesSceneryTests() { Game.Start(); Time.timeScale = 1.5f; }

    // a scene object with a renderer; the scripts' public fields set as in the editor: textures, arrays, links
    static GameObject Obj(string name, float x, float y, GameObject link, params Type[] types)
    {
        // Every object gets a Renderer first, so tests can read its material whatever scripts it
        // carries.
        GameObject go = Scenes.Make(name, null, new Vector3(x, y, 0), new[] { typeof(Renderer) }.Concat(types).ToArray());
        int n = 0;
        // Fields are filled by type only. Texture arrays get four textures named after the field
        // plus 0 to 3. A single texture is named after its field, e.g. "on_tex". Float arrays all
        // get 2. GameObject fields get the link. Colours still at their default become (0,0,0),
        // (1,0,0) and so on in field order, and each of these has alpha 1, so none stays equal to
        // default(Color).
        foreach (MonoBehaviour b in types.Select(go.GetComponent).OfType<MonoBehaviour>())
            foreach (var f in b.GetType().GetFields())
                if (f.FieldType == typeof(Texture2D[])) f.SetValue(b, Enumerable.Range(0, 4).Select(i => new Texture2D(f.Name + i)).ToArray());
                else if (f.FieldType == typeof(Texture2D)) f.SetValue(b, new Texture2D(f.Name));
                else if (f.FieldType == typeof(float[])) f.SetValue(b, new[] { 2f, 2f, 2f, 2f });
                else if (f.FieldType == typeof(GameObject)) f.SetValue(b, link);
                else if (f.FieldType == typeof(GameObject[])) f.SetValue(b, new[] { link });
                else if (f.FieldType == typeof(Color) && (Color)f.GetValue(b) == default(Color)) f.SetValue(b, new Color(n++, 0, 0));
        return go;
    }

    static GameObject Zone(string name, float x, float y, GameObject link, params Type[] types)
    {
        // A trigger box scaled 4 by 4, so a blob placed at the zone's centre starts inside it.
        GameObject go = Obj(name, x, y, link, new[] { typeof(BoxCollider) }.Concat(types).ToArray());
        go.collider.isTrigger = true;
        go.transform.localScale = new Vector3(4, 4, 1);
        return go;
    }

    static Rigidbody Blob(float x, float y)
    {
        Rigidbody r = Scenes.Make("Blob", "Collecter", new Vector3(x, y, 0), typeof(Rigidbody), typeof(SphereCollider)).rigidbody;
        // Gravity is off so that only the scripts under test move the blob. The unchanged velocity
        // checked in the first test relies on this.
        r.useGravity = false;
        return r;
    }

    static GameObject Bubble(Type kind, float x, float y, bool prefab)
    {
        // A fresh burst prefab is made for each bubble and becomes the bubble's linked object
        // through Obj.
        GameObject burst = Host.Prefab(Obj("PrefabBubbleBurst", 0, 0, null, typeof(BubbleBurst)));
        GameObject go = Obj(prefab ? "PrefabBubble" : "Bubble", x, y, burst, typeof(SphereCollider), typeof(Rigidbody), kind);
        // Both kinematic and a trigger, so the bubble holds a blob through its script rather than
        // through collisions.
        go.collider.isTrigger = go.rigidbody.isKinematic = true;
        return prefab ? Host.Prefab(go) : go;
    }

    [Fact]
    public void magnet_pulls_wind_pushes_while_touched_throw_zone_gravity_switch_and_teleport()
    {
        Rigidbody mb = null, wb = null, tb = null, pb = null;
        GameObject magnet = null, sw = null, exit = null;
        Host.Build(() =>
        {
            magnet = Obj("Magnet", -20, 0, null, typeof(SphereCollider), typeof(MagnetForce), typeof(MagnetAnimate));
            magnet.GetComponent<MagnetForce>().explosion_radius = 5;
            mb = Blob(-17, 0);
            GameObject wind = new GameObject("Wind");
            Zone("WindZone", 0, 20, null, typeof(WindForce)).GetComponent<WindForce>().default_on = false;
            Obj("Emitter", 0, 18, Host.Prefab(Obj("PrefabWind", 0, 0, null, typeof(WindAnimate))), typeof(WindEmitter));
            // The chained assignment puts both the zone and the emitter under the Wind object.
            Game.Find("WindZone").transform.parent = Game.Find("Emitter").transform.parent = wind.transform;
            wb = Blob(0, 20);
            Zone("Throw", 20, 0, null, typeof(ThrowZonee)).GetComponent<ThrowZonee>().direction_vector = Vector3.up;
            tb = Blob(20, 0);
            sw = Zone("Switch", 0, -20, null, typeof(GravitySwap), typeof(GravityTextureSwap));
            Blob(0, -20);
            exit = new GameObject("Exit");
            exit.transform.position = new Vector3(40, 10, 0);
            Zone("Teleport", 40, 0, exit, typeof(Teleport));
            pb = Blob(40, 0);
        });
        Host.Step(10);
        // The magnet at x -20 pulls the blob at -17 toward it, so x velocity turns negative. The
        // switch flips gravity up, the throw zone pushes up, and the teleport puts its blob
        // exactly on Exit. Wind is off until a touch because of default_on false.
        Assert.True(mb.velocity.x < 0 && magnet.renderer.enabled);
        Assert.Equal(Vector3.zero, wb.velocity);
        Assert.True(tb.velocity.y > 0);
        Assert.True(Physics.gravity.y > 0);
        Assert.Equal("on_tex", sw.renderer.material.mainTexture.name);
        Assert.Equal(exit.transform.position, pb.position);
        Assert.Equal(new[] { "switch", "teleport" }, Host.Sounds.OrderBy(s => s));
        Vector3 pulled = mb.velocity;
        Host.HoldTouch(Vector2.zero);
        Host.Step(100);
        // While the touch is held the magnet adds no force and hides its renderer. The wind turns
        // on, pushes its blob in +x and spawns a wind clone. Gravity stays flipped.
        Assert.Equal(pulled, mb.velocity);
        Assert.False(magnet.renderer.enabled);
        Assert.True(wb.velocity.x > 0);
        Assert.NotNull(Game.Find("PrefabWind(Clone)"));
        Assert.True(Physics.gravity.y > 0);
    }

    [Fact]
    public void gravity_swap_flips_once_and_back_after_its_time_limit()
    {
        GameObject sw = null;
        Rigidbody blob = null;
        Host.Build(() =>
        {
            sw = Zone("Switch", 0, 0, null, typeof(GravitySwap), typeof(GravityTextureSwap));
            sw.GetComponent<GravitySwap>().time_limited = true;
            sw.GetComponent<GravitySwap>().time_limit = 1;
            blob = Blob(0, 0);
        });
        // Takes the blob out of the zone for one frame and puts it back, so the switch sees a new
        // entry.
        Action reenter = () => { blob.position = new Vector3(10, 0, 0); Host.Step(); blob.position = Vector3.zero; Host.Step(3); };
        Host.Step();
        float flipped = Time.time;
        reenter();
        Assert.True(Physics.gravity.y > 0);
        Assert.Equal("on_tex", sw.renderer.material.mainTexture.name);
        Game.Until(() => Physics.gravity.y < 0);
        // With time_limit 1, gravity returns between 1 and 1.1 s of game time after the first
        // flip. The texture changes back two frames later, and a new entry flips gravity again.
        Assert.InRange(Time.time - flipped, 1, 1.1f);
        Host.Step(2);
        Assert.Equal("off_tex", sw.renderer.material.mainTexture.name);
        reenter();
        Assert.True(Physics.gravity.y > 0);
    }

    [Fact]
    public void emitted_bubble_carries_the_blob_up_and_bursts_on_a_touch()
    {
        Rigidbody blob = null;
        // The emitter's link is a bubble prefab. The blob at y 4 counts as caught once it turns
        // kinematic.
        Host.Build(() => { Obj("Emitter", 0, 0, Bubble(typeof(BubbleLight), 0, 0, true), typeof(BubbleEmitter)); blob = Blob(0, 4); });
        Game.Until(() => blob.isKinematic);
        float y = blob.position.y;
        Host.Step(20);
        Assert.True(blob.position.y > y);
        Host.HoldTouch(Vector2.zero);
        Game.Until(() => !blob.isKinematic);
        // A touch pops the bubble: its clone is gone, a burst clone appears, and the blob is let
        // go. The burst then removes itself, and the emitter sends a new bubble.
        Assert.Null(Game.Find("PrefabBubble(Clone)"));
        Assert.NotNull(Game.Find("PrefabBubbleBurst(Clone)"));
        Host.ReleaseTouch();
        Game.Until(() => Game.Find("PrefabBubbleBurst(Clone)") == null);
        Game.Until(() => Game.Find("PrefabBubble(Clone)") != null);
    }

    [Fact]
    public void bubble_lets_go_only_after_its_release_time_and_a_destroyer_pops_it()
    {
        Rigidbody heavy = null, light = null;
        Host.Build(() =>
        {
            Bubble(typeof(BubbleHeavy), 0, 0, false);
            heavy = Blob(0, 0);
            Bubble(typeof(BubbleLight), 10, 0, false);
            light = Blob(10, 0);
            Zone("Spikes", 10, 3, null).tag = "Destroyer";
        });
        Host.HoldTouch(Vector2.zero);
        Host.Step();
        float caught = Time.time;
        Game.Until(() => !light.isKinematic);
        // Under the same touch, the light bubble lets go within 1 s while the heavy one still
        // holds its blob.
        Assert.True(Time.time - caught < 1 && heavy.isKinematic);
        Game.Until(() => !heavy.isKinematic);
        // The heavy bubble releases between 1.5 and 1.55 s after the catch, by which time it has
        // carried its blob below y -1.4. The light bubble meets the Destroyer zone at y 3, and at
        // the end no object named Bubble is left.
        Assert.InRange(Time.time - caught, 1.5f, 1.55f);
        Assert.True(heavy.position.y < -1.4f);
        Assert.Null(Game.Find("Bubble"));
    }

    // a vanish block and a reverse one (invisible on start)
    static void Blocks(out GameObject a, out GameObject b)
    {
        // Block A starts solid and visible, and B starts invisible and passable because
        // visible_on_start is false.
        a = Obj("A", 0, 0, null, typeof(BoxCollider), typeof(Vanish));
        b = Obj("B", 10, 0, null, typeof(BoxCollider), typeof(Vanish));
        b.GetComponent<Vanish>().visible_on_start = false;
    }

    /// <summary>
    /// Pairs alpha with isTrigger: (1, false) means solid and shown, (0, true) means passable and
    /// hidden.
    /// </summary>
    static (float, bool) Seen(GameObject go) { return (go.renderer.material.color.a, go.collider.isTrigger); }

    [Fact]
    public void vanish_block_fades_out_while_touched_and_the_reverse_one_in()
    {
        GameObject a = null, b = null;
        Host.Build(() => Blocks(out a, out b));
        Host.Step(2);
        Assert.Equal(((1f, false), (0f, true)), (Seen(a), Seen(b)));
        Host.HoldTouch(Vector2.zero);
        Host.Step(10);
        // Ten frames of touch fully swap the two blocks, and ten frames after release swap them
        // back.
        Assert.Equal(((0f, true), (1f, false)), (Seen(a), Seen(b)));
        Host.ReleaseTouch();
        Host.Step(10);
        Assert.Equal(((1f, false), (0f, true)), (Seen(a), Seen(b)));
    }

    [Fact]
    public void vanish_block_does_not_come_back_while_the_blob_is_inside()
    {
        GameObject a = null, b = null;
        Rigidbody ba = null, bb = null;
        Host.Build(() => { Blocks(out a, out b); ba = Blob(0, 0); bb = Blob(10, 0); });
        Host.HoldTouch(Vector2.zero);
        Host.Step(10);
        // With a blob inside each block, both are passable while touched: A fades out, and B
        // cannot appear over its blob.
        Assert.Equal(((0f, true), (0f, true)), (Seen(a), Seen(b)));
        Host.ReleaseTouch();
        Host.Step(10);
        Assert.Equal((0f, true), Seen(a));
        // Both blobs move to x 5, clear of both blocks. Only then does A return, and on the next
        // touch B appears.
        ba.position = bb.position = new Vector3(5, 0, 0);
        Host.Step(10);
        Assert.Equal((1f, false), Seen(a));
        Host.HoldTouch(Vector2.zero);
        Host.Step(10);
        Assert.Equal((1f, false), Seen(b));
    }

    [Fact]
    public void scenery_scripts_move_turn_scale_animate_and_tint_their_objects()
    {
        // script[:name] and what it changes in 2 s: position, rotation, scale, texture, color, offset; x: removed itself
        const string table = "Animationtest o|DeathBlobAnimation tx|FishAnimate pt|RopeAnimation t|SmokeAnimate t|SmokeAnimate:Smoke(Clone) tx|"
            + "TeleportAnimate rt|WindAnimate t|Cloud_animation o|LavaAnimate o|CaveBgAnimate o|SnowAnimate o|BlobWobble s|BubbleWobble s|"
            + "CaveRockAnimate s|ScaleAnimate s|touch_circle_animate s|Hoovering p|intro_monster r|OrbAnimate r|PlanetRotate r|vortex_fake rs|"
            + "Vortex_rotate rsc|Vortex_rotate2 rc|TwinkleStar c|color_change c|color_pulsate c|ScaleTexture tc|BlobFake st|"
            + "CloudFront pst|Asteroid prt|FallingStar p|HerringAnimate pt|flower_animate prst";
        // Each table entry is a script name, optionally followed by ":" and the object's name, a
        // space, and the letters expected. The letters follow the order "prstco", which stands for
        // position, rotation, scale, texture, colour and texture offset. A trailing "x" marks an
        // object that removed itself.
        string[] keys = table.Split('|').Select(r => r.Split(' ')[0]).ToArray();
        var objs = new List<GameObject>();
        Host.Build(() =>
        {
            GameObject bait = new GameObject("Bait");
            foreach (string[] k in keys.Select(k => k.Split(':')))
                objs.Add(Obj(k.Last(), 0, 0, bait, typeof(Rigidbody), typeof(BlobScript).Assembly.GetType(k[0])));
            objs.ForEach(go => go.rigidbody.isKinematic = true);
            objs[keys.ToList().IndexOf("ScaleTexture")].GetComponent<ScaleTexture>().sphere_color = colors_usable.reddish;
        });
        Func<GameObject, object[]> snap = go => new object[] { go.transform.position, go.transform.rotation, go.transform.localScale,
            go.renderer.material.mainTexture, go.renderer.material.color, go.renderer.material.mainTextureOffset };
        var first = objs.Select(snap).ToList();
        int[] changed = new int[objs.Count];
        for (int f = 0; f < 100; f++)
        {
            Host.Step();
            for (int i = 0; i < objs.Count; i++)
                if (objs[i]) changed[i] |= snap(objs[i]).Select((v, k) => Equals(v, first[i][k]) ? 0 : 1 << k).Sum();
        }
        Assert.Equal(table, string.Join("|", keys.Select((k, i) => k + " " + string.Concat("prstco".Where((c, b) => (changed[i] >> b & 1) == 1)) + (objs[i] ? "" : "x"))));
        // With sphere_color set to reddish, ScaleTexture must pick the texture whose name starts
        // with "red_tex".
        Assert.StartsWith("red_tex", objs[keys.ToList().IndexOf("ScaleTexture")].renderer.material.mainTexture.name);
    }

    [Fact]
    public void emitters_spawn_objects_that_drift_and_remove_themselves_off_screen()
    {
        // emitter, its object, where, how far past its limit an object is (position, age)
        var rows = new (Type e, Type d, float x, float y, Func<Vector3, float, float> past)[]
        {
            (typeof(CloudEmitter), typeof(CloudFront), -35, 0, (p, age) => -45 - p.x),
            (typeof(AsteroidEmitter), typeof(Asteroid), 0, -30, (p, age) => -40 - p.y),
            (typeof(FallingStarEmitter), typeof(FallingStar), 0, -30, (p, age) => -40 - p.y),
            (typeof(flower_emitter), typeof(flower_animate), 0, -15, (p, age) => -22 - p.y),
            (typeof(HerringEmitter), typeof(HerringAnimate), 0, 0, (p, age) => age - 24),
        };
        Host.Build(() =>
        {
            foreach (var r in rows)
            {
                GameObject d = Host.Prefab(Obj("Prefab", 0, 0, null, r.d));
                // Each prefab is tagged with its script's name, so FindGameObjectsWithTag finds
                // the clones of one emitter at a time.
                d.tag = r.d.Name;
                Obj("Emitter", r.x, r.y, d, r.e);
            }
        });
        // Reference equality is needed here because Object.Equals treats any two destroyed objects
        // as equal, which would merge the removed clones into one key.
        var born = new Dictionary<GameObject, float>(ReferenceEqualityComparer.Instance);
        var last = new Dictionary<GameObject, float>(ReferenceEqualityComparer.Instance);
        for (int f = 0; f < 1000; f++)
        {
            Host.Step();
            foreach (var r in rows)
                foreach (GameObject go in GameObject.FindGameObjectsWithTag(r.d.Name))
                {
                    if (!born.ContainsKey(go)) born[go] = Time.time;
                    // Stores how far past its limit each clone was when last seen. For example, a
                    // cloud at x -44.7 gives -0.3. A herring's limit is its age rather than its
                    // position, 24 s.
                    last[go] = r.past(go.transform.position, Time.time - born[go]);
                }
        }
        foreach (var r in rows)
        {
            var seen = born.Keys.Where(go => go.tag == r.d.Name).ToList();
            // For each type: more than one clone was spawned and at least one removed itself. Live
            // clones never got 0.1 past their limit, and each removed clone was within 0.5 of its
            // limit when last seen.
            Assert.Equal((r.d.Name, true, true, true), (r.d.Name, seen.Count > 1, seen.Any(go => !go), seen.All(go => go ? last[go] < 0.1f : last[go] > -0.5f)));
        }
    }
}
