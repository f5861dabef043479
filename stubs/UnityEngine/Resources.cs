// Stand-in for the engine's Resources and assets: prefab and scene text files, text assets, and blank placeholders for art.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_bytes = new byte[0];
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
    }
    public class Texture : Object
    {
        public int width = 64, height = 64;
        public int anisoLevel;
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; m_pixels = new Color[width * height]; }
        Color[] m_pixels = new Color[64 * 64];
        public void SetPixel(int x, int y, Color c) { m_pixels[y * width + x] = c; }
        /// <summary>
        /// Pixels are indexed row by row with no bounds handling, so a coordinate outside the
        /// texture throws or lands on another row, whereas Unity's GetPixel clamps or repeats it
        /// according to the wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) { return m_pixels[y * width + x]; }
        /// <summary>
        /// Apply does nothing in this stub, whereas Unity uploads the changed pixels to the
        /// graphics card.
        /// </summary>
        public void Apply() { }
    }
    public class RenderTexture : Texture { }
    public class Font : Object { }
    public class AudioClip : Object { public float length = 1f; }
    public class Shader : Object
    {
        public bool isSupported { get { return true; } }
        /// <summary>
        /// Any name gives a new Shader here, where Unity returns null for a shader it can't find;
        /// isSupported likewise always answers true.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public static class Resources
    {
        static string s_root;
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        /// The Resources folder: set by the host or a test, else found above the working or program folder.
        public static string Root
        {
            get
            {
                if (s_root != null) return s_root;
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "Resources", "scenes"))) return s_root = Path.Combine(d.FullName, "Resources");
                return s_root = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
            }
            set { s_root = value; s_cache.Clear(); }
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(Root, path);
            if (File.Exists(full)) return full;
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault();
        }

        /// The placeholder type that art of a folder stands for, or null where the folder holds no art.
        static Type PlaceholderType(string path)
        {
            string top = path.Split('/')[0].ToLowerInvariant();
            switch (top)
            {
                case "textures": return typeof(Texture2D);
                case "fonts": return typeof(Font);
                case "materials": return typeof(Material);
                case "audio": return typeof(AudioClip);
                case "shaders": return typeof(Shader);
                case "skins": return typeof(GUISkin);
                default: return null;
            }
        }

        public static Object Load(string path)
        {
            if (s_cache.TryGetValue(path, out Object cached) && cached) return cached;
            Object result = null;
            Type placeholder = PlaceholderType(path);
            string file = FindFile(path);
            // Paths under an art folder give a blank placeholder even when no file exists, whereas
            // Unity returns null for an asset that isn't there.
            if (placeholder != null) result = MakePlaceholder(placeholder, path);
            else if (file != null && path.StartsWith("prefabs/", StringComparison.OrdinalIgnoreCase)) result = Prefab.Parse(File.ReadAllLines(file), Path.GetFileName(path)).FirstOrDefault();
            else if (file != null) result = new TextAsset { name = Path.GetFileName(path), m_bytes = File.ReadAllBytes(file) };
            if (result != null) s_cache[path] = result;
            return result;
        }
        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            // Only the one object that Load finds for the path is tested, so a mismatched type
            // gives null even where Unity could find an asset of the requested type under the same
            // path.
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        public static Object[] LoadAll(string path)
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load(path.TrimEnd('/') + "/" + Path.GetFileNameWithoutExtension(f))).Where(o => o != null).ToArray();
        }
        /// <summary>
        /// Nothing is unloaded and nothing is returned here, whereas Unity frees unreferenced
        /// assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        internal static Object MakePlaceholder(Type type, string path)
        {
            var o = (Object)Activator.CreateInstance(type);
            o.name = path.Split('/').Last();
            return o;
        }

        internal static List<GameObject> LoadScene(string name)
        {
            string file = FindFile("scenes/" + name);
            return file == null ? null : Prefab.Parse(File.ReadAllLines(file), name);
        }
    }

    /// Reads prefab and scene text: one object a line, children indented, then its components and settings.
    /// `name tag=T layer=N active=false Type Type.field=value` where value is a number, text, x,y[,z[,w]],
    /// a Resources path for an asset field, or @path for an object inside the same file.
    internal static class Prefab
    {
        internal static List<GameObject> Parse(string[] lines, string fileName)
        {
            var roots = new List<GameObject>();
            var stack = new List<KeyValuePair<int, GameObject>>();
            var refs = new List<Action<List<GameObject>>>();
            foreach (string raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int indent = raw.Length - raw.TrimStart().Length;
                List<string> tokens = Tokenize(raw.Trim());
                var go = new GameObject(tokens[0], true);
                while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent) stack.RemoveAt(stack.Count - 1);
                if (stack.Count > 0) go.transform.SetParentKeepLocal(stack[stack.Count - 1].Value.transform);
                else roots.Add(go);
                stack.Add(new KeyValuePair<int, GameObject>(indent, go));
                foreach (string token in tokens.Skip(1)) Apply(go, token, fileName, refs);
            }
            foreach (var r in refs) r(roots);
            return roots;
        }

        static List<string> Tokenize(string line)
        {
            var tokens = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"') { quoted = !quoted; continue; }
                if (c == ' ' && !quoted) { if (sb.Length > 0) tokens.Add(sb.ToString()); sb.Clear(); continue; }
                sb.Append(c);
            }
            if (sb.Length > 0) tokens.Add(sb.ToString());
            return tokens;
        }

        static void Apply(GameObject go, string token, string fileName, List<Action<List<GameObject>>> refs)
        {
            int eq = token.IndexOf('=');
            if (eq < 0) { Component(go, token, fileName); return; }
            string key = token.Substring(0, eq), value = token.Substring(eq + 1);
            if (key == "tag") { go.tag = value; return; }
            if (key == "layer") { go.layer = int.Parse(value, CultureInfo.InvariantCulture); return; }
            if (key == "active") { go.m_active = bool.Parse(value); return; }
            int dot = key.IndexOf('.');
            if (dot < 0) throw new FormatException(fileName + ": '" + token + "' sets no Type.field");
            Component c = Component(go, key.Substring(0, dot), fileName);
            string member = key.Substring(dot + 1);
            Type t = c.GetType();
            FieldInfo f = t.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            PropertyInfo p = f == null ? t.GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (f == null && p == null) throw new FormatException(fileName + ": " + t.Name + " has no member " + member);
            Type type = f != null ? f.FieldType : p.PropertyType;
            Action<object> set = v => { if (f != null) f.SetValue(c, v); else p.SetValue(c, v); };
            if (value.StartsWith("@"))
                refs.Add(roots => set(Reference(roots, go, value.Substring(1), type, fileName)));
            else set(ConvertValue(value, type, fileName));
        }

        static Component Component(GameObject go, string typeName, string fileName)
        {
            Type type = Engine.FindType(typeName);
            if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new FormatException(fileName + ": no component type " + typeName);
            return go.GetComponent(type) ?? go.AddComponent(type);
        }

        static object Reference(List<GameObject> roots, GameObject self, string path, Type type, string fileName)
        {
            Transform t = path == "" ? self.transform : null;
            foreach (GameObject r in roots)
            {
                if (t != null) break;
                string[] parts = path.Split(new[] { '/' }, 2);
                if (r.name == parts[0]) t = parts.Length == 1 ? r.transform : r.transform.Find(parts[1]);
            }
            if (t == null) t = self.transform.root.Find(path);
            if (t == null) throw new FormatException(fileName + ": no object @" + path);
            if (type == typeof(GameObject)) return t.gameObject;
            return t.gameObject.GetComponent(type);
        }

        internal static object Convert(string value, Type type, string fileName)
        {
            var inv = CultureInfo.InvariantCulture;
            if (type == typeof(string)) return value;
            if (type == typeof(int)) return int.Parse(value, inv);
            if (type == typeof(float)) return float.Parse(value, inv);
            if (type == typeof(double)) return double.Parse(value, inv);
            if (type == typeof(bool)) return bool.Parse(value);
            if (type.IsEnum) return Enum.Parse(type, value);
            float[] n = value.Split(',').Select(s => float.Parse(s, inv)).ToArray();
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            if (type == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
            throw new FormatException(fileName + ": can't set a " + type.Name + " from '" + value + "'");
        }

        static object ConvertAsset(string value, Type type)
        {
            Object o = Resources.Load(value);
            return o != null && type.IsInstanceOfType(o) ? o : Resources.MakePlaceholder(type, value);
        }

        internal static object ConvertValue(string value, Type type, string fileName)
        {
            if (typeof(Object).IsAssignableFrom(type)) return ConvertAsset(value, type);
            return Convert(value, type, fileName);
        }
    }
}
