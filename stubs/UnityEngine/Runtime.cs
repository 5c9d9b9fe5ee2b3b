// Engine stand-in (UnityEngine): time, input, the application and its host facts, PlayerPrefs, logging,
// random numbers, JSON, resources and scene loading. Host facts come from environment variables:
// UNITY_DATA_PATH (persistentDataPath), UNITY_PLATFORM (a RuntimePlatform name), UNITY_LANGUAGE (a
// SystemLanguage name) and UNITY_INTERNET (1 or true: reachable).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime => Engine.FrameTime * timeScale;
        public static float unscaledDeltaTime => Engine.FrameTime;
        public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
        public static int frameCount => Engine.FrameCount;
        internal static void Reset() { timeScale = 1f; time = 0; }
        internal static void BeginFrame() { time += deltaTime; }
        internal static void EndFrame() { }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        LeftShift, RightShift, LeftControl, RightControl, Menu, Mouse0, Mouse1,
    }

    /// <summary>Input for the current frame, set by the host.</summary>
    public static partial class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        public static Vector3 mousePosition { get; set; }
        /// <summary>The mouse stands for a finger: one touch while button 0 is held.</summary>
        public static int touchCount => mouse[0] ? 1 : 0;
        /// <summary>
        /// An unknown key name gives KeyCode.None here, so GetKey and GetKeyDown return false,
        /// whereas Unity throws an ArgumentException for a name it does not know.
        /// </summary>
        static KeyCode Named(string name) => Enum.TryParse(name.Replace(" ", ""), true, out KeyCode k) ? k : KeyCode.None;
        public static bool GetKey(string name) => GetKey(Named(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Named(name));
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetMouseButton(int b) => mouse[b];
        public static bool GetMouseButtonDown(int b) => mouseDown[b];
        public static bool GetMouseButtonUp(int b) => mouseUp[b];

        /// <summary>Host: the key is down during the next frame (pressed and released in it).</summary>
        public static void PressKey(KeyCode k) { down.Add(k); held.Add(k); releaseAfterFrame.Add(k); }
        /// <summary>Host: the mouse button goes down or up at a position, for the next frame.</summary>
        public static void SetMouse(int button, bool pressed, Vector3 position)
        {
            mousePosition = position;
            if (pressed && !mouse[button]) mouseDown[button] = true;
            if (!pressed && mouse[button]) mouseUp[button] = true;
            mouse[button] = pressed;
        }
        static readonly HashSet<KeyCode> releaseAfterFrame = new HashSet<KeyCode>();
        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            foreach (KeyCode k in releaseAfterFrame) { held.Remove(k); up.Add(k); }
            releaseAfterFrame.Clear();
            Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
        }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); releaseAfterFrame.Clear(); Array.Clear(mouse, 0, 3); EndFrame(); mousePosition = Vector3.zero; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
    }

    public static partial class Application
    {
        static T Env<T>(string name, T fallback) where T : struct =>
            Enum.TryParse(Environment.GetEnvironmentVariable(name), true, out T v) ? v : fallback;
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.CurrentDirectory, "data");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static RuntimePlatform platform => Env("UNITY_PLATFORM", RuntimePlatform.WindowsEditor);
        public static SystemLanguage systemLanguage => Env("UNITY_LANGUAGE", SystemLanguage.English);
        public static NetworkReachability internetReachability =>
            Environment.GetEnvironmentVariable("UNITY_INTERNET") is string s && (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase))
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Only prints the address here; Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[Application] OpenURL " + url);
        /// <summary>
        /// Only prints here; in a Unity player Quit ends the application.
        /// </summary>
        public static void Quit() => Console.WriteLine("[Application] Quit");
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoad(name);
    }

    public static partial class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static bool fullScreen { get; set; } = true;
        /// <summary>
        /// The new size shows at once here; Unity applies a resolution change only once the current
        /// frame has finished.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    /// <summary>A key-value file, PlayerPrefs.json under persistentDataPath, written by Save.</summary>
    public static partial class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return values;
            }
        }
        /// <summary>Host: forget what is in memory; the next access reads the file again.</summary>
        public static void Reload() { values = null; }
        static void Set(string key, object v) => Values[key] = JsonSerializer.SerializeToElement(v);
        public static void SetString(string key, string v) => Set(key, v);
        public static string GetString(string key, string fallback = "") =>
            Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : fallback;
        /// <summary>
        /// The file is written only here; Unity also saves PlayerPrefs by itself when the
        /// application quits.
        /// </summary>
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }

    public static partial class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    public static partial class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>A fresh seed at each start, as the engine does; a known sequence comes from InitState.</summary>
        internal static void Reset() { rng = new System.Random(); }
        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>Integers: min inclusive, max exclusive (min when max is not above it).</summary>
        public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
        /// <summary>Floats: both ends inclusive.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    /// <summary>JSON of the public (and [SerializeField]) fields; text that is not such JSON throws ArgumentException, as in the engine.</summary>
    public static partial class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also writes public properties and skips private fields marked
        /// [SerializeField], unlike Unity's JsonUtility, which uses serialized fields and no
        /// properties.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            try { return JsonSerializer.Deserialize(json, type, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    /// <summary>What the host registered under a path, else null.</summary>
    public static partial class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static void Register(string path, Object asset) { assets[path] = asset; }
        public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        /// <summary>
        /// The type argument is ignored here; Unity returns only an asset of that type at the path.
        /// </summary>
        public static Object Load(string path, Type type) => Load(path);
    }

    public static partial class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    /// <summary>A download; no run reaches the network, so it ends at once with an error.</summary>
    public partial class WWW : IDisposable
    {
        public WWW(string url) { this.url = url; }
        public string url { get; }
        public bool isDone => true;
        public string error => "Network is not reachable";
        public string text => "";
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
    }
}
