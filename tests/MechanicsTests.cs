using System;
using System.Linq;
using UnityEngine;
using Xunit;

// J11-J14: moving platforms, rotating blocks, shape and size, hazards.
public class MechanicsTests
{
    static readonly Vector2 empty = new Vector2(900, 60);

    public MechanicsTests() { Game.Start(); }

    static T Add<T>(Vector3 at, params Type[] more) where T : Component
    {
        return (T)Scenes.Make(typeof(T).Name, null, at, more).AddComponent(typeof(T));
    }
    static void Hold(float s) { Host.HoldTouch(empty); Host.StepSeconds(s); }
    static void Release(float s) { Host.ReleaseTouch(); Host.StepSeconds(s); }
    static Vector3 At(Component c) { return c.transform.position; }
    static float Z(Component c) { return c.transform.eulerAngles.z; }
    static Texture2D[] Tex(int n) { return Enumerable.Range(0, n).Select(i => new Texture2D("f" + i)).ToArray(); }
    static Mesh Tri(float x, float y) { return new Mesh { vertices = new[] { Vector3.zero, new Vector3(x, 0, 0), new Vector3(0, y, 0) }, normals = new[] { Vector3.back, Vector3.back, Vector3.back } }; }
    static Rigidbody Body(string tag, Vector3 at)
    {
        Rigidbody r = Scenes.Make("Body", tag, at, typeof(Rigidbody), typeof(SphereCollider)).rigidbody;
        r.useGravity = false;
        return r;
    }

    [Fact]
    public void J11_platforms_move_while_touched_and_by_themselves()
    {
        ElevatorBlock lift = null; ElevatorBlockAuto auto = null; ElevatorBlockForce force = null; HeavyObjectMove heavy = null; gears gear = null;
        Host.Build(() =>
        {
            lift = Add<ElevatorBlock>(new Vector3(3, 16, 0)); lift.min = 15;
            auto = Add<ElevatorBlockAuto>(new Vector3(1, -14, 0)); auto.max_level = -12;
            force = Add<ElevatorBlockForce>(Vector3.zero, typeof(Rigidbody)); force.rigidbody.isKinematic = true;
            heavy = Add<HeavyObjectMove>(Vector3.zero, typeof(Renderer)); heavy.move_distance = 1;
            heavy.gameObject.AddComponent<HeavyObjectAnimate>().runningframes = Tex(2);
            gear = Add<gears>(Vector3.zero, typeof(Rigidbody)); gear.rigidbody.isKinematic = true;
        });
        Hold(0.5f);
        Assert.Equal("Destroyer", heavy.tag);
        Hold(0.5f);
        Assert.Equal(15, At(lift).y, 0);
        Assert.Equal(-12, At(auto).y, 1);
        Assert.Equal(-0.8f, At(force).y, 1);
        Assert.Equal(-1, At(heavy).y, 1);
        Assert.Equal(340, Z(gear), 0);
        Assert.Equal(-0.2f, At(gear).x, 1);
        Release(1);
        Assert.Equal(16, At(lift).y, 0);
        Assert.Equal(-14, At(auto).y, 0);
        Assert.Equal(-2.8f, At(force).y, 1);
        Assert.Equal(0, At(heavy).y, 1);
        Assert.Equal("Untagged", heavy.tag);
        Assert.Equal(340, Z(gear), 0);
    }
}
