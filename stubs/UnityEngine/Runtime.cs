// Stand-in for the engine's runtime services: Time, Screen, Input, PlayerPrefs, Application, Debug, QualitySettings, SystemInfo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319, Home = 278 }

    public static class Time
    {
        public static float deltaTime, time, fixedTime, unscaledDeltaTime, realtimeSinceStartup;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount;
        internal static void Reset() { deltaTime = time = fixedTime = unscaledDeltaTime = realtimeSinceStartup = 0f; timeScale = 1f; frameCount = 0; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed sizes that the host or a test may change, where Unity reports the real
        /// screen or window.
        /// </summary>
        public static int width = 800;
        public static int height = 480;
        public static int sleepTimeout;
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    /// Touches, mouse and keys as the host or a test feeds them; positions count y up from the bottom.
    public static class Input
    {
        class Finger { public Touch touch; public bool released, moved, fresh; public Vector2 last; }
        static readonly List<Finger> s_fingers = new List<Finger>();
        static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_keysNextFrame = new HashSet<KeyCode>();
        static Vector2? s_clickNextFrame;
        static bool s_mouseDown, s_mouseHeld, s_mouseUp;
        static int s_nextFinger;
        public static Vector3 mousePosition;
        /// The GUI position (y down) of a press released or clicked this frame, that GUI.Button answers to.
        internal static Vector2? s_guiClick;

        public static Touch[] touches { get { return s_fingers.Select(f => f.touch).ToArray(); } }
        public static int touchCount { get { return s_fingers.Count; } }
        public static Touch GetTouch(int index) { return s_fingers[index].touch; }
        public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
        /// <summary>
        /// GetKeyDown answers just as GetKey does, unlike Unity, where it is true only in the frame
        /// the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }
        /// <summary>
        /// Only button 0 answers in this stub; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && (s_mouseHeld || s_mouseDown); }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_mouseUp; }
        public static bool multiTouchEnabled = true;

        // ---- fed by the host or a test (screen positions, y up) ----
        public static int TouchDown(float x, float y)
        {
            var f = new Finger { fresh = true, last = new Vector2(x, y) };
            // tapCount stays 1 here, whereas Unity counts quick repeated taps at one spot.
            f.touch = new Touch { fingerId = s_nextFinger++, position = new Vector2(x, y), tapCount = 1, phase = TouchPhase.Began };
            s_fingers.Add(f);
            return f.touch.fingerId;
        }
        public static void TouchMove(float x, float y) { TouchMove(-1, x, y); }
        public static void TouchMove(int finger, float x, float y)
        {
            Finger f = finger < 0 ? s_fingers.LastOrDefault(g => !g.released) : s_fingers.FirstOrDefault(g => g.touch.fingerId == finger);
            if (f == null) return;
            f.touch.position = new Vector2(x, y);
            f.moved = true;
        }
        public static void TouchUp() { TouchUp(-1); }
        public static void TouchUp(int finger)
        {
            Finger f = finger < 0 ? s_fingers.LastOrDefault(g => !g.released) : s_fingers.FirstOrDefault(g => g.touch.fingerId == finger);
            if (f != null) f.released = true;
        }
        /// A mouse press for one frame, which the GUI answers to as a click.
        public static void Click(float x, float y) { s_clickNextFrame = new Vector2(x, y); }
        /// A key held for one frame.
        public static void PressKey(KeyCode key) { s_keysNextFrame.Add(key); }

        internal static void BeginFrame()
        {
            s_keys.Clear(); s_keys.UnionWith(s_keysNextFrame); s_keysNextFrame.Clear();
            s_mouseDown = s_mouseUp = false; s_guiClick = null;
            foreach (Finger f in s_fingers.ToArray())
            {
                if (f.touch.phase == TouchPhase.Ended) { s_fingers.Remove(f); continue; }
                Vector2 p = f.touch.position;
                if (f.fresh) { f.fresh = false; s_mouseDown = true; }
                else if (f.released) { f.touch.phase = TouchPhase.Ended; s_mouseUp = true; s_guiClick = new Vector2(p.x, Screen.height - p.y); }
                else if (f.moved) f.touch.phase = TouchPhase.Moved;
                else f.touch.phase = TouchPhase.Stationary;
                f.touch.deltaPosition = p - f.last;
                f.touch.deltaTime = Engine.FrameTime;
                f.last = p; f.moved = false;
                mousePosition = new Vector3(p.x, p.y, 0);
            }
            s_mouseHeld = s_fingers.Any(f => f.touch.phase != TouchPhase.Ended);
            if (s_clickNextFrame.HasValue)
            {
                Vector2 c = s_clickNextFrame.Value;
                s_clickNextFrame = null;
                mousePosition = new Vector3(c.x, c.y, 0);
                s_mouseDown = s_mouseUp = true;
                s_guiClick = new Vector2(c.x, Screen.height - c.y);
            }
        }
        internal static void Reset()
        {
            s_fingers.Clear(); s_keys.Clear(); s_keysNextFrame.Clear(); s_clickNextFrame = null; s_guiClick = null;
            s_mouseDown = s_mouseHeld = s_mouseUp = false; mousePosition = Vector3.zero;
        }
    }

    /// Saved settings: ints, floats and strings, kept in a file whose path the host or a test sets.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static string s_path;
        public static string FilePath
        {
            get { return s_path; }
            set { s_path = value; s_values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, object>();
                if (s_path != null && File.Exists(s_path))
                    foreach (string line in File.ReadAllLines(s_path))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string key = Unescape(p[1]), v = Unescape(p[2]);
                        if (p[0] == "i") s_values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (p[0] == "f") s_values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                        else s_values[key] = v;
                    }
                return s_values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static IEnumerable<KeyValuePair<string, object>> All { get { return Values.OrderBy(kv => kv.Key, StringComparer.Ordinal); } }

        public static void Save()
        {
            // Save writes nothing while FilePath is null, unlike Unity, which always has a
            // platform store to write to.
            if (s_path == null) return;
            var sb = new StringBuilder();
            foreach (var kv in All)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(s_path));
            Directory.CreateDirectory(dir);
            File.WriteAllText(s_path, sb.ToString());
        }
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// These are fixed answers: never the editor and always Android, whatever the machine.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string loadedLevelName = "";
        public static int targetFrameRate = -1;
        /// The addresses handed to the device's browser, newest last.
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool isQuitting;

        public static void LoadLevel(string name) { Engine.RequestLevel(name, false, null); }
        public static AsyncOperation LoadLevelAsync(string name) { var op = new AsyncOperation(); Engine.RequestLevel(name, false, op); return op; }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { var op = new AsyncOperation(); Engine.RequestLevel(name, true, op); return op; }
        public static void LoadLevelAdditive(string name) { Engine.RequestLevel(name, true, null); }
        /// <summary>
        /// The address is only recorded and printed, where Unity hands it to the system browser.
        /// </summary>
        public static void OpenURL(string url) { OpenedUrls.Add(url); Device.Print("url", url); }
        /// <summary>
        /// Quit only sets isQuitting here; Unity closes the player.
        /// </summary>
        public static void Quit() { isQuitting = true; }
        internal static void Reset() { loadedLevelName = ""; OpenedUrls.Clear(); isQuitting = false; }
    }

    public static class Debug
    {
        public static void Log(object message) { Device.Print("log", "" + message); }
        /// <summary>
        /// The context object is dropped; Unity uses it to highlight that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Device.Print("log", "warning: " + message); }
        public static void LogError(object message) { Device.Print("log", "error: " + message); }
        public static void LogException(Exception e) { Engine.LogException(e); }
        /// <summary>
        /// The drawing calls do nothing here; in Unity they show lines in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class QualitySettings
    {
        static int s_level = 3;
        /// <summary>
        /// This is a fixed list of level names, where Unity takes the levels set up in the project.
        /// </summary>
        public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int level) { s_level = Mathf.Clamp(level, 0, names.Length - 1); }
        public static void IncreaseLevel() { SetQualityLevel(s_level + 1); }
        public static void DecreaseLevel() { SetQualityLevel(s_level - 1); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                uint h = 2166136261;
                // The identifier is a hash of the machine name, so machines sharing a name share
                // it, whereas Unity reads an identifier from the device.
                foreach (char c in Environment.MachineName) h = (h ^ c) * 16777619;
                return h.ToString("x8");
            }
        }
        public static string deviceModel { get { return "stand-in"; } }
    }
}
