// Part of the Unity engine stand-in (see Object.cs): time, input, screen, application, prefs,
// resources, random numbers, maths, JSON and scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float frameTime)
        {
            frameCount++;
            deltaTime = frameTime * timeScale;
            time += deltaTime;
            // This sums frame times given by the host, while Unity reads a real clock.
            realtimeSinceStartup += frameTime;
        }

        internal static void Reset()
        {
            deltaTime = time = realtimeSinceStartup = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public static class Input
    {
        static bool held, down, up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only the left button (0) is reported here; other buttons are always false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        internal static void Set(Vector2 position, bool pressed)
        {
            mousePosition = position;
            down |= pressed && !held;
            up |= !pressed && held;
            held = pressed;
        }

        internal static void EndFrame() => down = up = false;

        internal static void Reset()
        {
            held = down = up = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static float dpi { get; private set; }

        internal static void Set(int screenWidth, int screenHeight, float screenDpi)
        {
            width = screenWidth;
            height = screenHeight;
            dpi = screenDpi;
        }

        /// <summary>
        /// These are fixed values until Set changes them, not read from a display as in Unity.
        /// </summary>
        internal static void Reset() => Set(1080, 1920, 320f);

        static Screen() => Reset();
    }

    public static class Application
    {
        static string dataFolder;

        /// <summary>
        /// A new temporary folder unless the host sets one.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataFolder == null)
                    persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-" + Guid.NewGuid().ToString("N"));
                return dataFolder;
            }
            set => dataFolder = Directory.CreateDirectory(value).FullName;
        }

        public static bool isPlaying => true;

        /// <summary>
        /// The player settings' version; the host sets it.
        /// </summary>
        public static string version { get; set; } = "1.0";

        /// <summary>
        /// The last address OpenURL was given.
        /// </summary>
        public static string lastOpenedURL { get; private set; }

        public static void OpenURL(string url)
        {
            // Unlike Unity, nothing is opened; the address is only written to the console and
            // kept.
            Console.WriteLine("OpenURL: " + url);
            lastOpenedURL = url;
        }

        internal static void Reset()
        {
            dataFolder = null;
            lastOpenedURL = null;
            version = "1.0";
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values stay in memory only, while Unity writes them to disk.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteKey(string key) => values.Remove(key);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static GameObject prefabs;

        /// <summary>
        /// A sprite from the placeholder art in Resources/ beside the game, or a prefab the host
        /// has put here.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite) && !loaded.ContainsKey(path) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
                loaded[path] = new Sprite { name = Path.GetFileName(path) };
            loaded.TryGetValue(path, out Object found);
            return found as T ?? (found as GameObject)?.GetComponent<T>();
        }

        internal static void Put(string path, Object prefab)
        {
            if (prefab is Component component)
                prefab = component.gameObject;
            if (prefab is GameObject go)
            {
                if (prefabs == null)
                {
                    prefabs = new GameObject("Resources") { active = false, persistent = true };
                }
                go.transform.SetParent(prefabs.transform, false);
            }
            loaded[path] = prefab;
        }

        internal static void Reset()
        {
            loaded.Clear();
            prefabs = null;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float value => (float)random.NextDouble();

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + value * (maxInclusive - minInclusive);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static float Clamp01(float value) => Clamp(value, 0f, 1f);

        public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;

        public static float SmoothStep(float from, float to, float t)
        {
            t = Clamp01(t);
            t = -2f * t * t * t + 3f * t * t;
            return to * t + from * (1f - t);
        }
    }

    /// <summary>
    /// Public fields to and from JSON, handed on to System.Text.Json.
    /// </summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Public properties are written too, and [SerializeField] private fields are not, unlike
        /// Unity's JsonUtility, which writes only public and [SerializeField] fields.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => obj == null ? string.Empty : JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// There are no scene files: a load clears the old scene's objects and changes the active
    /// scene at the end of the frame; a name's build index is the order it was first loaded in.
    /// </summary>
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = Engine.sceneNames[sceneBuildIndex];

        public static Scene GetActiveScene() => Engine.activeScene;

        internal static void Loaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);

        internal static void Reset() => sceneLoaded = null;
    }
}
