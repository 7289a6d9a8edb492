// The host's part of the engine stand-in (not a Unity API): what the device, the player and the
// Unity editor's scene files would give. The example and the tests drive the game through it:
// step frames, set the build's scene list and the callback that builds a scene by name, touch,
// press keys, click the GUI, set the screen and the device, and read what the game did.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public struct Draw
        {
            public string kind, content;
            public Rect rect;
        }

        public static string[] Scenes = new string[0];
        public static Action<string> Builder;
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Sounds = new List<string>();
        public static readonly List<string> Urls = new List<string>();
        public static readonly List<Draw> Draws = new List<Draw>();
        public static bool QuitCalled;
        internal static Vector2? clickAt;

        /// <summary>Everything back to a fresh start: no objects, no progress, time zero.</summary>
        public static void Reset()
        {
            ResetStatics();
            Engine.Reset();
            Input.Reset();
            PlayerPrefs.values.Clear();
            Log.Clear(); Sounds.Clear(); Urls.Clear(); Draws.Clear();
            QuitCalled = false; clickAt = null;
            Scenes = new string[0]; Builder = null;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
            SetScreen(960, 640);
            Screen.orientation = ScreenOrientation.Unknown;
            Application.platform = RuntimePlatform.Android;
            Application.loadedLevelName = ""; Application.loadedLevel = -1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            AudioListener.pause = false;
            GUI.enabled = true;
            Random.seed = 1;
        }

        static readonly Dictionary<FieldInfo, object> statics = new Dictionary<FieldInfo, object>();
        static readonly HashSet<Type> seen = new HashSet<Type>();

        // a fresh start is a fresh process: the scripts' static fields get back the values that
        // they had before the first object of their class was made
        internal static void SeeType(Type type)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && seen.Add(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) statics[f] = f.GetValue(null);
        }

        static void ResetStatics()
        {
            foreach (var pair in statics) pair.Key.SetValue(null, pair.Value);
        }

        /// <summary>Real seconds that one frame lasts.</summary>
        public static float FrameTime { set { Engine.frameTime = value; } }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
        public static void StepSeconds(float realSeconds) { Step((int)Math.Ceiling(realSeconds / Engine.frameTime - 1e-4)); }

        /// <summary>Loads a scene through the builder and plays its first frame.</summary>
        public static void Load(string scene) { Application.LoadLevel(scene); Step(); }

        /// <summary>Builds objects as a scene file would: Awake runs once the whole action is done.</summary>
        public static void Build(Action build)
        {
            Engine.building++;
            try { build(); }
            finally { Engine.EndBuild(); }
        }

        /// <summary>Takes a built object out of the scene, as a prefab asset for Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static void HoldTouch(Vector2 screenPoint) { if (Input.heldAt.HasValue) Input.moved = true; Input.heldAt = screenPoint; }
        public static void ReleaseTouch() { Input.heldAt = null; }
        public static void PressKey(KeyCode key) { Input.keysRequested.Add(key); }
        public static void Click(Vector2 guiPoint) { clickAt = guiPoint; }

        /// <summary>Where an object shows on the screen, through the main camera.</summary>
        public static Vector2 ScreenPoint(GameObject go) { return Camera.main.WorldToScreen(go.transform.position); }

        /// <summary>A tap as the player makes it: touch down on the point for a frame, hold, release.</summary>
        public static void Tap(Vector2 screenPoint) { HoldTouch(screenPoint); Step(2); ReleaseTouch(); Step(); }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width; Screen.height = height;
            Screen.currentResolution = new Resolution { width = width, height = height };
        }
        public static void SetDeviceOrientation(DeviceOrientation o) { Input.deviceOrientation = o; }
        public static void SetPlatform(RuntimePlatform p) { Application.platform = p; }
    }
}
