/*
 * Stands in for the engine's small services: the game clock, input, random numbers, logging, the
 * application and screen, quality settings, PlayerPrefs (kept in a file), Resources, layers, the
 * message and space options, inspector attributes, the Java bridge, and the coroutine yields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    // The clock moves only when the host runs frames (1/60 s each; fixed steps of 0.02 s).
    public static class Time
    {
        public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : 1f / 60f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get { return (float)Engine.time; } }
        /// <summary>
        /// This is the same game clock as Time.time and moves only with host frames, unlike Unity,
        /// where it counts real time since startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)Engine.time; } }
    }

    // What the host set for this frame (Engine.SetMouse, Engine.HoldKey).
    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        /// <summary>
        /// Only the left button (0) can report a press here; Unity also reports the right (1) and
        /// middle (2) buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    // Seeded 0 at Engine.Reset, so runs repeat.
    public static class Random
    {
        static System.Random _random = new System.Random(0);

        internal static void Reseed() { _random = new System.Random(0); }

        // max is not included.
        public static int Range(int min, int max) { return min >= max ? min : _random.Next(min, max); }
    }

    // Log prints while logger.logEnabled; errors always.
    public static class Debug
    {
        public static Logger logger { get; } = new Logger();

        public static void Log(object message)
        {
            if (logger.logEnabled) Engine.Out("[log] " + (message == null ? "Null" : message.ToString()));
        }

        public static void LogError(object message)
        {
            // Errors print even while logger.logEnabled is false, unlike Unity, where turning
            // logEnabled off silences errors as well.
            Engine.Error(message == null ? "Null" : message.ToString());
        }
    }

    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    // persistentDataPath, platform and systemLanguage come from UNITY_DATA_PATH, UNITY_PLATFORM and
    // UNITY_LANGUAGE, else this machine's defaults.
    public static class Application
    {
        static Application() { Reset(null); }

        public static string persistentDataPath { get; private set; }
        public static RuntimePlatform platform { get; private set; }
        public static SystemLanguage systemLanguage { get; private set; }
        public static int targetFrameRate { get; set; }

        internal static void Reset(string dataPath)
        {
            string home = Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            persistentDataPath = dataPath ?? Setting("UNITY_DATA_PATH") ?? Path.Combine(home, ".local", "share", "katamari");
            RuntimePlatform p;
            platform = Enum.TryParse(Setting("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.LinuxPlayer;
            SystemLanguage l;
            bool ja = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja";
            systemLanguage = Enum.TryParse(Setting("UNITY_LANGUAGE"), out l) ? l : ja ? SystemLanguage.Japanese : SystemLanguage.English;
            targetFrameRate = -1;
        }

        static string Setting(string name)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? null : v;
        }

        /// <summary>
        /// The URL is only printed here; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Engine.Out("[url] " + url); }

        public static void Quit()
        {
            // Nothing closes here: the request is recorded in Engine.QuitRequested and printed,
            // whereas Unity ends the player.
            Engine.QuitRequested = true;
            Engine.Out("[quit]");
        }

        /// <summary>
        /// No image is written here; the target path is only printed, while Unity saves a
        /// screenshot file.
        /// </summary>
        public static void CaptureScreenshot(string filename) { Engine.Out("[screenshot] " + persistentDataPath + "/" + filename); }
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor
    }

    public enum SystemLanguage
    {
        Chinese, English, French, German, Japanese, Korean, Spanish, Unknown
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 750 by 1334 here, unlike Unity, which reports the current window or
        /// display size.
        /// </summary>
        public static int width { get { return 750; } }
        public static int height { get { return 1334; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    }

    public enum ScreenOrientation
    {
        Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation
    }

    public static class QualitySettings
    {
        static int _level = 2;

        public static int vSyncCount { get; set; } = 1;
        public static int GetQualityLevel() { return _level; }
        public static void SetQualityLevel(int index) { _level = index; }

        internal static void Reset()
        {
            _level = 2;
            vSyncCount = 1;
        }
    }

    // Kept in persistentDataPath/PlayerPrefs.txt: written by Save, read at Engine.Reset.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        public static void SetInt(string key, int value) { _values[key] = value; }
        public static void SetFloat(string key, float value) { _values[key] = value; }
        public static void SetString(string key, string value) { _values[key] = value ?? ""; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key) { return GetString(key, ""); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return _values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return _values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return _values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void DeleteAll() { _values.Clear(); }

        // One line a key: type (i, f or s), key and value, tab separated and escaped.
        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in _values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString();
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, sb.ToString());
        }

        internal static void Load()
        {
            // Values set but never passed to Save are dropped here, whereas Unity also writes
            // PlayerPrefs on its own when the application quits.
            _values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] f = line.Split('\t');
                if (f.Length != 3) continue;
                string key = Unescape(f[1]), value = Unescape(f[2]);
                if (f[0] == "i") _values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else if (f[0] == "f") _values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                else _values[key] = value;
            }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length)
                {
                    sb.Append(s[i]);
                    continue;
                }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }

    // What the host registered under a path (Engine.RegisterResource).
    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadResource(path); }
    }

    public struct LayerMask
    {
        static readonly string[] _names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Player", "TekiEnd" };

        public static int NameToLayer(string layerName) { return layerName == null ? -1 : Array.IndexOf(_names, layerName); }
    }

    public enum SendMessageOptions
    {
        RequireReceiver, DontRequireReceiver
    }

    public enum Space
    {
        World, Self
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The limits are ignored here; Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    // A Java object on the device; here each call goes to the handler given to it.
    public class AndroidJavaObject
    {
        readonly Func<string, object[], object> _handler;

        /// <summary>
        /// Unity's constructor takes a Java class name and constructor arguments and creates that
        /// Java object; here calls only go to the given handler.
        /// </summary>
        public AndroidJavaObject(Func<string, object[], object> handler) { _handler = handler; }

        public void Call(string methodName, params object[] args) { _handler(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { return (T)_handler(methodName, args); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame
    {
    }

    // A running coroutine (what StartCoroutine returns).
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly System.Collections.IEnumerator routine;
        internal object wait;
        internal int frame;
        internal bool atEnd;
        internal double until;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }
}
