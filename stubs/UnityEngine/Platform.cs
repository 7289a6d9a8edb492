// Stand-in for the Unity engine's static services (Unity 4.x API): Time, Input, Screen,
// Application, PlayerPrefs (in memory), Resources, Debug, audio, Physics queries and the
// immediate-mode GUI (records what is drawn; a host click presses a button). Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's static services for a host-driven run: the host queues keys and one
    /// pointer, which NextFrame turns into at most one touch per frame, and GUI calls record each
    /// draw in Host.Draws, with a button returning true once when the pending click lies in its
    /// rect.
    /// </summary>
    public enum KeyCode { Escape, Menu }
    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public enum DeviceOrientation { Unknown, Portrait, LandscapeLeft, LandscapeRight }
    public enum ScreenOrientation { Unknown, LandscapeLeft, LandscapeRight }
    public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }
    public enum ScaleMode { StretchToFill }
    public enum TextAnchor { LowerRight }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        // what the host asked for, taken up at the start of the next frame
        internal static Vector2? heldAt;
        internal static Vector2 lastAt;
        internal static bool touching, moved;
        internal static readonly HashSet<KeyCode> keysRequested = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static Touch? touch;

        public static DeviceOrientation deviceOrientation { get; internal set; }

        internal static void Reset()
        {
            heldAt = null; touching = moved = false; touch = null;
            keysRequested.Clear(); keysDown.Clear();
            deviceOrientation = DeviceOrientation.Unknown;
        }

        internal static void NextFrame()
        {
            keysDown.Clear();
            keysDown.UnionWith(keysRequested);
            keysRequested.Clear();
            if (heldAt.HasValue)
            {
                Vector2 at = heldAt.Value;
                TouchPhase phase = !touching ? TouchPhase.Began : moved ? TouchPhase.Moved : TouchPhase.Stationary;
                touch = new Touch { position = at, deltaPosition = touching ? at - lastAt : Vector2.zero, phase = phase };
                touching = true;
                moved = false;
                lastAt = at;
            }
            else if (touching)
            {
                touch = new Touch { position = lastAt, phase = TouchPhase.Ended };
                touching = false;
            }
            else touch = null;
        }

        public static bool anyKey { get { return keysDown.Count > 0 || touch.HasValue && touch.Value.phase != TouchPhase.Ended; } }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (index != 0 || !touch.HasValue) throw new IndexOutOfRangeException("Index out of bounds.");
            return touch.Value;
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 960;
        public static int height { get; internal set; } = 640;
        public static ScreenOrientation orientation { get; set; }
        public static Resolution currentResolution { get; internal set; } = new Resolution { width = 960, height = 640 };
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Fixed at false here, whereas Unity returns true inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static RuntimePlatform platform { get; internal set; }
        public static void LoadLevel(string name) { Engine.pendingLoad = name; }
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Host.Scenes.Length) { Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings."); return; }
            Engine.pendingLoad = Host.Scenes[index];
        }
        /// <summary>
        /// Only recorded in Host.Urls; Unity opens the address.
        /// </summary>
        public static void OpenURL(string url) { Host.Urls.Add(url); }
        public static void Quit() { Host.QuitCalled = true; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory, so nothing outlives the process, unlike Unity, which saves prefs to
        /// disk.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // an AudioClip for a sound file in a folder named Resources of the game (copied beside the build)
        public static Object Load(string path)
        {
            Object found;
            if (loaded.TryGetValue(path, out found)) return found;
            foreach (string dir in Directory.GetDirectories(AppContext.BaseDirectory, "Resources", SearchOption.AllDirectories))
            {
                string folder = Path.Combine(dir, Path.GetDirectoryName(path) ?? "");
                if (!Directory.Exists(folder)) continue;
                foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
                    if (file.EndsWith(".wav") || file.EndsWith(".mp3") || file.EndsWith(".ogg"))
                        found = new AudioClip { name = Path.GetFileName(path) };
            }
            // Caches null too; only wav, mp3 or ogg files give an object, always an AudioClip,
            // where Unity loads any asset type.
            return loaded[path] = found;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Log.Add(message == null ? "Null" : message.ToString()); }
        internal static void LogError(object message) { Host.Log.Add("Error: " + message); }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip == null) { Debug.LogError("PlayClipAtPoint: clip is null"); return; }
            // Only records the clip's name; Unity plays it at the position.
            Host.Sounds.Add(clip.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Engine.Colliders().Where(c =>
            {
                Vector3 min, max;
                c.Bounds(out min, out max);
                float dx = Math.Max(min.x - position.x, Math.Max(0, position.x - max.x));
                float dy = Math.Max(min.y - position.y, Math.Max(0, position.y - max.y));
                float dz = Math.Max(min.z - position.z, Math.Max(0, position.z - max.z));
                return dx * dx + dy * dy + dz * dz <= radius * radius;
            }).ToArray();
        }

        // rays go along +z (the view of Camera.ScreenPointToRay): the nearest collider under the point
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Engine.Colliders())
            {
                Vector3 min, max;
                c.Bounds(out min, out max);
                // The ray's direction is ignored and colliders are treated as boxes, unlike Unity,
                // which casts along ray.direction against collider shapes.
                if (ray.origin.x < min.x || ray.origin.x > max.x || ray.origin.y < min.y || ray.origin.y > max.y || max.z < ray.origin.z) continue;
                float d = Math.Max(0, min.z - ray.origin.z);
                if (d < best) { best = d; hitInfo = new RaycastHit { collider = c }; }
            }
            return hitInfo.collider != null;
        }
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
    }

    public class GUISkin : Object { }

    public class GUILayoutOption { }

    public static class GUI
    {
        public static bool enabled = true;
        public static GUISkin skin;

        static void Draw(string kind, Rect r, object content)
        {
            Object o = content as Object;
            Host.Draws.Add(new Host.Draw { kind = kind, rect = r, content = o != null ? o.name : content == null ? "" : content.ToString() });
        }

        static bool Pressed(Rect r)
        {
            bool hit = Host.clickAt.HasValue && r.Contains(Host.clickAt.Value);
            if (hit) Host.clickAt = null;
            return hit;
        }

        public static bool Button(Rect position, string text) { Draw("Button", position, text); return Pressed(position); }
        public static bool Button(Rect position, Texture image) { Draw("Button", position, image); return Pressed(position); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { Draw("Button", position, image); return Pressed(position); }
        public static void Box(Rect position, string text) { Draw("Box", position, text); }
        public static void Box(Rect position, Texture image) { Draw("Box", position, image); }
        public static void Box(Rect position, Texture image, GUIStyle style) { Draw("Box", position, image); }
        public static void Label(Rect position, string text) { Draw("Label", position, text); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Draw("DrawTexture", position, image); }
        /// <summary>
        /// Returns the position unchanged and neither clips nor scrolls, unlike Unity.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
    }

    public static class GUILayout
    {
        static Rect area;
        public static void BeginArea(Rect screenRect) { area = screenRect; }
        public static void EndArea() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void FlexibleSpace() { }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            // Each label takes the whole area rect and options are ignored, where Unity lays them
            // out in turn.
            Host.Draws.Add(new Host.Draw { kind = "Label", rect = area, content = text });
        }
    }
}
