/*
 * Checks each gadget script on its own, built by Host.Build into the current scene, except the
 * last test, which uses level_sky_01. Add makes one object per script. Hold and Release press or
 * lift a touch at Game.Empty and then step the given seconds. The assertions read positions, Euler
 * angles, tags, scales and collider mesh vertices. The tag is how the tests see danger: Destroyer
 * while an object is deadly, Untagged while it is not.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Moving platforms, rotating blocks, shape and size, hazards.
public class MechanicsTests
{
    public MechanicsTests() { Game.Start(); }

    /// <summary>
    /// Names the object after the script and adds the script after the other listed components, so
    /// those are already present when it attaches.
    /// </summary>
    static T Add<T>(Vector3 at, params Type[] more) where T : Component
    {
        return (T)Scenes.Make(typeof(T).Name, null, at, more).AddComponent(typeof(T));
    }
    static void Hold(float s) { Host.HoldTouch(Game.Empty); Host.StepSeconds(s); }
    static void Release(float s) { Host.ReleaseTouch(); Host.StepSeconds(s); }
    static Vector3 At(Component c) { return c.transform.position; }
    static float Z(Component c) { return c.transform.eulerAngles.z; }
    /// <summary>
    /// n textures named f0 to f(n − 1), used as animation frames.
    /// </summary>
    static Texture2D[] Tex(int n) { return Enumerable.Range(0, n).Select(i => new Texture2D("f" + i)).ToArray(); }
    /// <summary>
    /// A right triangle with corners at the origin, (x, 0, 0) and (0, y, 0), all normals facing
    /// back. Vertices 1 and 2 carry its width and height.
    /// </summary>
    static Mesh Tri(float x, float y) { return new Mesh { vertices = new[] { Vector3.zero, new Vector3(x, 0, 0), new Vector3(0, y, 0) }, normals = new[] { Vector3.back, Vector3.back, Vector3.back } }; }
    /// <summary>
    /// A heavy object that moves 1 unit, with a two-frame animation.
    /// </summary>
    static HeavyObjectMove Heavy()
    {
        HeavyObjectMove m = Add<HeavyObjectMove>(Vector3.zero, typeof(Renderer));
        m.move_distance = 1;
        m.gameObject.AddComponent<HeavyObjectAnimate>().runningframes = Tex(2);
        return m;
    }
    static Vector3 Vertex(Component c, int i) { return c.GetComponent<MeshCollider>().sharedMesh.vertices[i]; }
    /// <summary>
    /// A sphere body with the given tag and no gravity, so only the gadgets move it.
    /// </summary>
    static Rigidbody Body(string tag, Vector3 at)
    {
        Rigidbody r = Scenes.Make("Body", tag, at, typeof(Rigidbody), typeof(SphereCollider)).rigidbody;
        r.useGravity = false;
        return r;
    }

    [Fact]
    public void platforms_move_while_touched_and_by_themselves()
    {
        ElevatorBlock lift = null; ElevatorBlockAuto auto = null; ElevatorBlockForce force = null; HeavyObjectMove heavy = null; gears gear = null;
        Host.Build(() =>
        {
            lift = Add<ElevatorBlock>(new Vector3(3, 16, 0)); lift.min = 15;
            auto = Add<ElevatorBlockAuto>(new Vector3(1, -14, 0)); auto.max_level = -12;
            force = Add<ElevatorBlockForce>(Vector3.zero, typeof(Rigidbody)); force.rigidbody.isKinematic = true;
            heavy = Heavy();
            gear = Add<gears>(Vector3.zero, typeof(Rigidbody)); gear.rigidbody.isKinematic = true;
        });
        // Half a second in, the heavy object on its way down is tagged Destroyer.
        Hold(0.5f);
        Assert.Equal("Destroyer", heavy.tag);
        Hold(0.5f);
        // After 1 s held, the lift has gone down from 16 to its min of 15 and the automatic lift
        // has risen from -14 to its max of -12. The force lift is at -0.8, the heavy object has
        // moved its 1 unit down, and the gear has turned to 340 degrees while moving 0.2 left.
        Assert.Equal(15, At(lift).y, 0);
        Assert.Equal(-12, At(auto).y, 1);
        Assert.Equal(-0.8f, At(force).y, 1);
        Assert.Equal(-1, At(heavy).y, 1);
        Assert.Equal(340, Z(gear), 0);
        Assert.Equal(-0.2f, At(gear).x, 1);
        // One second after release, the lifts are back at 16 and -14 and the force lift has fallen
        // on to -2.8. The heavy object is back at 0 and harmless, and the gear keeps its angle.
        Release(1);
        Assert.Equal(16, At(lift).y, 0);
        Assert.Equal(-14, At(auto).y, 0);
        Assert.Equal(-2.8f, At(force).y, 1);
        Assert.Equal(0, At(heavy).y, 1);
        Assert.Equal("Untagged", heavy.tag);
        Assert.Equal(340, Z(gear), 0);
    }

    [Fact]
    public void heavy_object_by_itself_is_deadly_one_way_only()
    {
        HeavyObjectMove down = null, side = null;
        Host.Build(() =>
        {
            down = Heavy(); down.automatic = true;
            side = Heavy(); side.automatic = true; side.left_right = true;
            HeavyObjectAnimate a = side.GetComponent<HeavyObjectAnimate>(); a.side_ways = a.coming_back = true;
        });
        // Both automatic objects move 0.55 in 0.5 s. The downward one is deadly going out and the
        // sideways one only coming back, and after another second the two have swapped.
        Host.StepSeconds(0.5f);
        Assert.Equal(-0.55f, At(down).y, 1);
        Assert.Equal(-0.55f, At(side).x, 1);
        Assert.Equal("Destroyer", down.tag);
        Assert.Equal("Untagged", side.tag);
        Host.StepSeconds(1);
        Assert.Equal(-0.45f, At(down).y, 1);
        Assert.Equal("Untagged", down.tag);
        Assert.Equal("Destroyer", side.tag);
    }

    [Fact]
    public void gear_turns_by_itself_and_travels_between_its_limits_unless_standing_still()
    {
        gears a = null, b = null;
        Host.Build(() =>
        {
            a = Add<gears>(Vector3.zero, typeof(Rigidbody)); a.auto_rotate = true; a.clockwise = a.side_ways = false;
            b = Add<gears>(Vector3.zero, typeof(Rigidbody)); b.auto_rotate = b.stand_still = true;
            a.rigidbody.isKinematic = b.rigidbody.isKinematic = true;
        });
        float lo = 0, hi = 0;
        // Tracks a's lowest and highest y over 600 frames. It travels between 0 and -6 and ends
        // above -4, so it has turned back. It ends at 240 degrees, and b turns to 120 without
        // moving.
        for (int i = 0; i < 600; i++) { Host.Step(); lo = Math.Min(lo, At(a).y); hi = Math.Max(hi, At(a).y); }
        Assert.Equal(-6, lo, 0);
        Assert.Equal(0, hi, 0);
        Assert.True(At(a).y > lo + 2);
        Assert.Equal(240, Z(a), 0);
        Assert.Equal(120, Z(b), 0);
        Assert.Equal(Vector3.zero, At(b));
    }

    [Fact]
    public void blocks_turn_to_target_while_touched_and_back_when_released()
    {
        RotateBlock block = null; RotateBlockForce force = null; RotateBlockAuto auto = null;
        Host.Build(() =>
        {
            block = Add<RotateBlock>(Vector3.zero);
            force = Add<RotateBlockForce>(Vector3.zero, typeof(Rigidbody)); force.rigidbody.isKinematic = true;
            auto = Add<RotateBlockAuto>(Vector3.zero);
        });
        // After 1 s held, both blocks turn to 30. Two seconds after release they are back at 10,
        // and the auto block has turned by itself to 354.
        Hold(1);
        Assert.Equal(30, Z(block), 0);
        Assert.Equal(30, Z(force), 0);
        Release(2);
        Assert.Equal(10, Z(block), 0);
        Assert.Equal(10, Z(force), 0);
        Assert.Equal(354, Z(auto), 0);
    }

    [Fact]
    public void blocks_turning_down_and_on_by_default_go_to_target_when_released()
    {
        RotateBlock block = null; RotateBlockForce force = null;
        Host.Build(() =>
        {
            // With a default of 70, a target of 10 and default_off false, released blocks settle
            // at 10, and holding turns them to 30.
            block = Add<RotateBlock>(Vector3.zero); block.default_rotate = 70; block.target_rotate = 10; block.default_off = false;
            force = Add<RotateBlockForce>(Vector3.zero, typeof(Rigidbody)); force.default_rotate = 70; force.target_rotate = 10; force.default_off = false;
            force.rigidbody.isKinematic = true;
        });
        Release(4);
        Assert.Equal(10, Z(block), 0);
        Assert.Equal(10, Z(force), 0);
        Hold(1);
        Assert.Equal(30, Z(block), 0);
        Assert.Equal(30, Z(force), 0);
    }

    [Fact]
    public void shapes_morph_while_touched_and_the_shrinker_regrows_pushing_the_blob()
    {
        FreeShape shape = null; FreeShape_v2 shape2 = null; Mesh asset = null; ScaleChange scale = null; ShrinkerAnimation blink = null; Rigidbody blob = null;
        Host.Build(() =>
        {
            // A separate object named test_02 carries a 2-by-3 triangle, and shape2 gets the same
            // shape directly as its target.
            Scenes.Make("test_02", null, Vector3.zero, typeof(MeshFilter)).GetComponent<MeshFilter>().sharedMesh = Tri(2, 3);
            shape = Add<FreeShape>(Vector3.zero, typeof(MeshFilter), typeof(MeshCollider));
            shape.GetComponent<MeshFilter>().sharedMesh = asset = Tri(1, 1);
            shape2 = Add<FreeShape_v2>(Vector3.zero, typeof(MeshFilter), typeof(MeshCollider));
            shape2.GetComponent<MeshFilter>().sharedMesh = Tri(1, 1);
            shape2.target_shape = Tri(2, 3);
            scale = Add<ScaleChange>(new Vector3(10, 0, 0), typeof(BoxCollider));
            blink = Add<ShrinkerAnimation>(new Vector3(10, 0, 0), typeof(Renderer), typeof(BoxCollider));
            blink.collider.isTrigger = true;
            scale.transform.localScale = blink.transform.localScale = new Vector3(4, 4, 4);
            blob = Body("Collecter", new Vector3(11.5f, 0, 0));
        });
        // Half a second held moves both top vertices from (0, 1, 0) to (0, 2, 0). The original
        // asset mesh keeps (0, 1, 0), so the shape changes a different mesh. shape2's filter and
        // collider share one mesh.
        Hold(0.5f);
        Assert.Equal(new Vector3(0, 2, 0), Vertex(shape, 2));
        Assert.Equal(new Vector3(0, 2, 0), Vertex(shape2, 2));
        Assert.Equal(new Vector3(0, 1, 0), asset.vertices[2]);
        Assert.Same(shape2.GetComponent<MeshFilter>().sharedMesh, shape2.GetComponent<MeshCollider>().sharedMesh);
        // Waits up to 100 frames for the shrinker's blink renderer to show.
        Game.Until(() => blink.renderer.enabled, 100);
        // After another 0.5 s both shapes are fully morphed and the shrinker is at half its size,
        // 2 of 4. The blob beside it has not moved.
        Hold(0.5f);
        Assert.Equal(new Vector3(2, 0, 0), Vertex(shape, 1));
        Assert.Equal(new Vector3(0, 3, 0), Vertex(shape2, 2));
        Assert.Equal(2, scale.transform.localScale.x, 1);
        Assert.Equal(Vector3.zero, blob.velocity);
        // 1.1 s after release the shapes return to the unit triangle and the shrinker regrows to
        // 4. The regrowth pushes the blob from x 11.5 beyond 14, and the blink hides.
        Release(1.1f);
        Assert.Equal(new Vector3(1, 0, 0), Vertex(shape, 1));
        Assert.Equal(new Vector3(0, 1, 0), Vertex(shape2, 2));
        Assert.Equal(4, scale.transform.localScale.x, 1);
        Assert.True(blob.velocity.x > 1 && At(blob).x > 14);
        Assert.False(blink.renderer.enabled);
    }

    [Fact]
    public void shrinker_small_unless_touched_bounces_a_body_falling_under_it()
    {
        ScaleChange scale = null; Rigidbody body = null;
        Host.Build(() =>
        {
            // With starts_maxed false the shrinker is small, at 2, while released.
            scale = Add<ScaleChange>(Vector3.zero); scale.starts_maxed = false;
            scale.transform.localScale = new Vector3(4, 4, 4);
            body = Body(null, new Vector3(0, -1.9f, 0));
        });
        Release(1.1f);
        Assert.Equal(2, scale.transform.localScale.x, 1);
        // A body just below it, falling at 8, is bounced upward within 0.02 s of the touch, and a
        // second later the shrinker is back at 4.
        body.velocity = new Vector3(0, -8, 0);
        Hold(0.02f);
        Assert.True(body.velocity.y > 0);
        Hold(1);
        Assert.Equal(4, scale.transform.localScale.x, 1);
    }

    [Fact]
    public void fire_shrinks_while_touched_emitted_fires_go_and_spike_and_blade_meet_the_blob()
    {
        FireChange fire = null; FireEmitter emitter = null; RollingBlade blade = null;
        Host.Build(() =>
        {
            fire = Add<FireChange>(Vector3.zero, typeof(Renderer)); fire.always_on = false;
            fire.gameObject.AddComponent<FireAnimate>().frames = Tex(4);
            emitter = Add<FireEmitter>(new Vector3(5, 0, 0));
            emitter.fire_object = Host.Prefab(Scenes.Make("PrefabFire", null, Vector3.zero, typeof(Renderer), typeof(FireAnimate)));
            emitter.fire_object.GetComponent<FireAnimate>().frames = Tex(4);
            SpikeKiller spike = Add<SpikeKiller>(new Vector3(10, 0, 0), typeof(BoxCollider));
            spike.death_blob = Host.Prefab(Scenes.Make("PrefabDeadBlob", "Dead", Vector3.zero));
            blade = Add<RollingBlade>(new Vector3(10, 0, 0), typeof(BoxCollider));
            spike.collider.isTrigger = blade.collider.isTrigger = true;
            Body("Collecter", new Vector3(10, 0, 0));
            Body(null, new Vector3(10, 0, 0));
        });
        // Two steps in, the emitter at x 5 has spawned a flame at (4.8, 2, 0).
        Host.Step(2);
        GameObject flame = Game.Find("PrefabFire(Clone)");
        Assert.Equal(new Vector3(4.8f, 2, 0), At(flame.transform));
        // Half a second held destroys the emitted flame and shrinks the fire to 0.1, untagged.
        // Release restores scale 1 and the Destroyer tag, and the fire object itself remains.
        Hold(0.5f);
        Assert.False(flame);
        Assert.Equal("Untagged", fire.tag);
        Assert.Equal(0.1f, fire.transform.localScale.x, 2);
        Release(0.5f);
        Assert.Equal("Destroyer", fire.tag);
        Assert.Equal(1, fire.transform.localScale.x, 2);
        Assert.True(fire.gameObject);
        // The blade has turned to 339 degrees about x, and a new emitted flame appears within 10
        // frames. The two bodies leave a single dead blob at (10, -2, 0.2), and the only sound is
        // one saw.
        Assert.Equal(339, blade.transform.eulerAngles.x, 0);
        Game.Until(() => Game.Find("PrefabFire(Clone)"), 10);
        Assert.Equal(new Vector3(10, -2, 0.2f), At(GameObject.FindGameObjectsWithTag("Dead").Single().transform));
        Assert.Equal(new[] { "saw" }, Host.Sounds);
    }

    [Fact]
    public void fire_off_by_default_is_deadly_only_from_its_deadly_size_up()
    {
        FireChange fire = null;
        Host.Build(() =>
        {
            // Off by default with a downward turn_off_movement, one step in the fire sits 0.9
            // lower at y 4.1, untagged.
            fire = Add<FireChange>(new Vector3(0, 5, 0)); fire.always_on = fire.default_on = false;
            fire.turn_off_movement = Vector3.down;
        });
        Host.Step();
        Assert.Equal("Untagged", fire.tag);
        Assert.Equal(new Vector3(0, 4.1f, 0), At(fire));
        Host.HoldTouch(Game.Empty);
        // In each of 30 held frames the tag is Destroyer exactly when the scale is at least 0.3.
        // The fire ends back at y 5.
        for (int i = 0; i < 30; i++)
        {
            Host.Step();
            Assert.Equal(fire.transform.localScale.x < 0.3f ? "Untagged" : "Destroyer", fire.tag);
        }
        Assert.Equal(new Vector3(0, 5, 0), At(fire));
    }

    [Fact]
    public void blob_falls_through_the_fire_while_touched_and_burns_in_it_after_a_tap()
    {
        Game.Level("level_sky_01");
        // Holding from load starts the level, and for 1.5 s the blob passes the fire with only the
        // orb and portal_touch sounds. After a reload, a plain tap starts the level and within 1 s
        // the blob burns.
        Hold(1.5f);
        Assert.Equal(new[] { "orb", "portal_touch" }, Host.Sounds);
        Release(0.1f);
        Host.Load("level_sky_01");
        Game.Begin();
        Host.StepSeconds(1);
        Assert.Contains("burning", Host.Sounds);
    }
}
