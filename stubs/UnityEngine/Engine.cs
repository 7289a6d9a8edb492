// Stand-in for the Unity engine's player loop (Unity 4.x behaviour, plain): scene loads, Awake,
// Start, FixedUpdate with a plain physics step (gravity, velocities, trigger overlaps), Update,
// OnGUI, destroys at the end of the frame, and SendMessage. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static string pendingLoad;
        internal static int building;
        internal static float frameTime = 0.02f;
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static void Reset()
        {
            objects.Clear();
            pendingDestroy.Clear();
            pendingLoad = null;
            building = 0;
            frameTime = 0.02f;
            overlaps.Clear();
        }

        internal static float StepTime() { return frameTime * Time.timeScale; }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(go => !go.destroyed && !go.prefab && go.activeInHierarchy).ToList();
        }

        static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
        {
            return SceneObjects().SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(b => !b.destroyed && (!enabledOnly || b.enabled)).ToList();
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.owner = go;
            go.components.Add(c);
            if (c is MonoBehaviour) Host.SeeType(c.GetType());
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            var key = (type, name, args);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methods[key] = found;
        }

        internal static bool Call(MonoBehaviour b, string name, object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null) return false;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        internal static void Send(GameObject go, string name, object[] args, bool requireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed && Call(b, name, args)) received = true;
            if (!received && requireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (b.awoken || building > 0 || b.owner.prefab) return;
            b.awoken = true;
            Call(b, "Awake", new object[0]);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awaken(b);
            foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static void EndBuild()
        {
            if (--building > 0) return;
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && !go.prefab && go.activeInHierarchy)
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awaken(b);
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var pair in map)
            {
                MonoBehaviour b = pair.Value as MonoBehaviour;
                if (b == null) continue;
                for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object v = f.GetValue(b) as Object, mapped;
                        if ((object)v != null && map.TryGetValue(v, out mapped)) f.SetValue(b, mapped);
                    }
            }
            EndBuild();
            return clone;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            go.components.Clear();
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component copy = c.CloneFor(go);
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children.ToList())
                CloneTree(child.gameObject, map).transform.parent = go.transform;
            return go;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy", new object[0]);
                c.destroyed = true;
                c.owner.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.awoken) Call(b, "OnDestroy", new object[0]);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void Load(string scene)
        {
            foreach (GameObject go in objects.ToList())
                if (!go.destroyed && !go.prefab && go.transform.parent == null && !go.keep) DestroyNow(go);
            Application.loadedLevelName = scene;
            Application.loadedLevel = Array.IndexOf(Host.Scenes, scene);
            overlaps.Clear();
            building++;
            try { if (Host.Builder != null) Host.Builder(scene); }
            finally { EndBuild(); }
        }

        internal static void Frame()
        {
            Input.NextFrame();
            // realtimeSinceStartup advances by frameTime each frame rather than by the clock,
            // while Unity's follows real time.
            Time.realtimeSinceStartup += frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Host.Draws.Clear();
            if (pendingLoad != null)
            {
                string scene = pendingLoad;
                pendingLoad = null;
                Load(scene);
            }
            foreach (MonoBehaviour b in Behaviours(true))
                if (!b.started && b.awoken && Live(b)) { b.started = true; Call(b, "Start", new object[0]); }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame with that frame's
                // scaled time. Unity runs them on a fixed timestep, zero or more times per frame.
                foreach (MonoBehaviour b in Behaviours(true)) if (b.started && Live(b)) Call(b, "FixedUpdate", new object[0]);
                PhysicsStep();
            }
            foreach (MonoBehaviour b in Behaviours(true)) if (b.started && Live(b)) Call(b, "Update", new object[0]);
            // OnGUI is called once per frame here. Unity calls it at least twice per frame, for
            // layout and for repaint, and again for each input event.
            foreach (MonoBehaviour b in Behaviours(true)) if (b.started && Live(b)) Call(b, "OnGUI", new object[0]);
            Host.clickAt = null;
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
        }

        // still there, enabled and active after what the scripts before it did in this frame
        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.owner.activeInHierarchy; }

        internal static List<Collider> Colliders()
        {
            return SceneObjects().SelectMany(go => go.components.OfType<Collider>()).Where(c => !c.destroyed).ToList();
        }

        /// <summary>
        /// Every collider shape is reduced to its axis-aligned box, so a sphere touches at its box
        /// corners; Unity tests the real shapes.
        /// </summary>
        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin, amax, bmin, bmax;
            a.Bounds(out amin, out amax);
            b.Bounds(out bmin, out bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        static void PhysicsStep()
        {
            float dt = StepTime();
            foreach (Rigidbody r in SceneObjects().Select(go => go.rigidbody).Where(r => r != null).ToList())
            {
                if (r.isKinematic) continue;
                if (r.useGravity) r.velocity = r.velocity + Physics.gravity * dt;
                r.position = r.position + r.velocity * dt;
                if (r.angularVelocity.sqrMagnitude > 0) r.rotation = Quaternion.Euler(r.angularVelocity * (Mathf.Rad2Deg * dt)) * r.rotation;
            }
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Pairs of two solid colliders are skipped, so bodies pass through one another
                    // with no collision response and no OnCollisionEnter, unlike Unity.
                    if (a.owner == b.owner || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in now.ToList())
            {
                if (pair.Item1.destroyed || pair.Item2.destroyed || !pair.Item1.owner.activeInHierarchy || !pair.Item2.owner.activeInHierarchy) continue;
                string message = overlaps.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                Trigger(pair.Item1, pair.Item2, message);
            }
            foreach (var pair in overlaps.Where(p => !now.Contains(p)).ToList())
                if (!pair.Item1.destroyed && !pair.Item2.destroyed) Trigger(pair.Item1, pair.Item2, "OnTriggerExit");
            overlaps = now;
        }

        static void Trigger(Collider a, Collider b, string message)
        {
            Send(a.owner, message, new object[] { b }, false);
            Send(b.owner, message, new object[] { a }, false);
        }
    }
}
