// Stand-in for the engine's immediate GUI: each frame's draw calls are recorded, and a queued click answers GUI.Button.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Records every GUI and Graphics draw call of a frame as a GuiItem instead of drawing it, adds
    /// the open groups' offset to its rect, and copies the list to LastFrame at EndFrame.
    /// BeginFrame must run first: it clears the list and chooses an input pass or a repaint pass.
    /// In an input pass, Button returns true for the first enabled button drawn whose absolute rect
    /// contains the queued click in Input.s_guiClick; in a repaint pass no button fires. GUILayout
    /// turns its calls into rects from a cursor and passes them to GUI.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum EventType { MouseUp, Repaint }
    /// The GUI event OnGUI is answering: the click of the input pass, or the repaint.
    public class Event { public EventType type = EventType.Repaint; public static Event current = new Event(); }

    public class RectOffset { public int left, right, top, bottom; }
    public class GUIStyleState { public Color textColor = Color.black; public Texture2D background; }
    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public RectOffset padding = new RectOffset(), margin = new RectOffset();
        public bool wordWrap;
        public float fixedWidth, fixedHeight;
        public GUIStyle() { }
        /// <summary>
        /// Copies only the name, font, font size and alignment, while Unity's copy constructor
        /// copies every setting, including the state colors, padding and margins.
        /// </summary>
        public GUIStyle(GUIStyle other) { name = other.name; font = other.font; fontSize = other.fontSize; alignment = other.alignment; }
        public static implicit operator GUIStyle(string name) { return GUI.skin.GetStyle(name); }
        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }
    }
    public class GUIContent
    {
        public string text = "";
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }
    public class GUISkin : Object
    {
        readonly Dictionary<string, GUIStyle> m_styles = new Dictionary<string, GUIStyle>();
        public Font font;
        public GUIStyle GetStyle(string styleName)
        {
            if (!m_styles.TryGetValue(styleName, out GUIStyle s)) m_styles[styleName] = s = new GUIStyle { name = styleName };
            return s;
        }
        /// <summary>
        /// Creates the style when the name is missing, so this never returns null, unlike Unity,
        /// where FindStyle returns null for an unknown style.
        /// </summary>
        public GUIStyle FindStyle(string styleName) { return GetStyle(styleName); }
        public GUIStyle label { get { return GetStyle("label"); } }
        public GUIStyle button { get { return GetStyle("button"); } }
        public GUIStyle box { get { return GetStyle("box"); } }
    }

    /// One thing the GUI drew last frame: its call, style, rect on screen (y down), text or texture name, depth.
    public class GuiItem
    {
        public string Kind, Style, Text;
        public Rect Rect;
        public int Depth;
        public override string ToString()
        {
            return Kind + " " + Style + " (" + Rect.x.ToString("0") + "," + Rect.y.ToString("0") + " " + Rect.width.ToString("0") + "x" + Rect.height.ToString("0") + ")" + (string.IsNullOrEmpty(Text) ? "" : " \"" + Text.Replace("\n", "\\n") + "\"");
        }
    }

    public class GUILayoutOption { }

    public static class GUI
    {
        static readonly GUISkin s_defaultSkin = new GUISkin { name = "default" };
        static GUISkin s_skin;
        static readonly List<GuiItem> s_items = new List<GuiItem>();
        static readonly Stack<Vector2> s_groups = new Stack<Vector2>();
        static bool s_clickUsed, s_inputPass;
        /// What the GUI drew in the last frame, in drawing order.
        public static List<GuiItem> LastFrame = new List<GuiItem>();

        public static GUISkin skin { get { return s_skin ?? s_defaultSkin; } set { s_skin = value; } }
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static int depth;
        public static bool enabled = true, changed;

        internal static void BeginFrame(bool input) { s_items.Clear(); s_clickUsed = false; s_inputPass = input; Event.current.type = input ? EventType.MouseUp : EventType.Repaint; }
        internal static void BeginBehaviour() { s_groups.Clear(); s_skin = null; color = Color.white; depth = 0; enabled = true; GUILayout.Reset(); }
        /// As in the engine, an OnGUI that leaves a group or area open logs an error.
        internal static void EndBehaviour() { if (s_groups.Count > 0) Debug.LogError("GUI Error: You are pushing more GUIClips than you are popping. Make sure they are balanced"); }
        internal static void EndFrame() { LastFrame = s_items.ToList(); }
        internal static void Reset() { s_items.Clear(); LastFrame = new List<GuiItem>(); }

        static Rect Absolute(Rect r)
        {
            Vector2 o = s_groups.Count > 0 ? s_groups.Peek() : Vector2.zero;
            return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
        }
        internal static Rect Record(string kind, Rect r, string text, GUIStyle style)
        {
            Rect abs = Absolute(r);
            s_items.Add(new GuiItem { Kind = kind, Style = style?.name ?? "", Rect = abs, Text = text ?? "", Depth = depth });
            return abs;
        }
        static string Name(Texture t) { return t == null ? "" : "<" + t.name + ">"; }
        static string Text(GUIContent c) { return c == null ? "" : c.image != null ? Name(c.image) : c.text; }

        internal static bool Clicked(Rect abs)
        {
            if (!s_inputPass || s_clickUsed || !enabled || !Input.s_guiClick.HasValue || !abs.Contains(Input.s_guiClick.Value)) return false;
            s_clickUsed = true;
            return true;
        }

        /// <summary>
        /// Only adds the group's position to later rects; unlike Unity, nothing is clipped to the
        /// group, so a child that extends past it can still be drawn and clicked there.
        /// </summary>
        public static void BeginGroup(Rect r) { s_groups.Push(new Vector2(Absolute(r).x, Absolute(r).y)); }
        /// <summary>
        /// Ignores the style, where Unity draws it as the group's background.
        /// </summary>
        public static void BeginGroup(Rect r, GUIStyle style) { BeginGroup(r); }
        public static void EndGroup() { if (s_groups.Count > 0) s_groups.Pop(); }

        public static void Label(Rect r, string text) { Record("Label", r, text, skin.label); }
        public static void Label(Rect r, string text, GUIStyle style) { Record("Label", r, text, style); }
        public static void Label(Rect r, Texture image) { Record("Label", r, Name(image), skin.label); }
        public static void Label(Rect r, Texture image, GUIStyle style) { Record("Label", r, Name(image), style); }
        public static void Label(Rect r, GUIContent content, GUIStyle style) { Record("Label", r, Text(content), style); }
        public static void Box(Rect r, string text) { Record("Box", r, text, skin.box); }
        public static void Box(Rect r, string text, GUIStyle style) { Record("Box", r, text, style); }
        public static void Box(Rect r, Texture image) { Record("Box", r, Name(image), skin.box); }
        public static void Box(Rect r, Texture image, GUIStyle style) { Record("Box", r, Name(image), style); }
        public static bool Button(Rect r, string text) { return Clicked(Record("Button", r, text, skin.button)); }
        public static bool Button(Rect r, string text, GUIStyle style) { return Clicked(Record("Button", r, text, style)); }
        public static bool Button(Rect r, Texture image) { return Clicked(Record("Button", r, Name(image), skin.button)); }
        public static bool Button(Rect r, Texture image, GUIStyle style) { return Clicked(Record("Button", r, Name(image), style)); }
        public static bool Button(Rect r, GUIContent content, GUIStyle style) { return Clicked(Record("Button", r, Text(content), style)); }
        public static void DrawTexture(Rect r, Texture image) { Record("DrawTexture", r, Name(image), null); }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { DrawTexture(r, image); }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) { DrawTexture(r, image); }
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend, float aspect) { DrawTexture(r, image); }
    }

    /// Automatic layout, plainly: items stack down an area (or across inside a horizontal group), 100x30 pixels each.
    public static class GUILayout
    {
        static readonly Stack<bool> s_horizontal = new Stack<bool>();
        static Vector2 s_cursor;
        static float s_lineStart;
        internal static void Reset() { s_horizontal.Clear(); s_cursor = Vector2.zero; s_lineStart = 0; }

        static Rect Next()
        {
            var r = new Rect(s_cursor.x, s_cursor.y, 100, 30);
            if (s_horizontal.Count > 0 && s_horizontal.Peek()) s_cursor.x += 100;
            else s_cursor.y += 30;
            return r;
        }

        public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }
        public static void BeginArea(Rect r) { GUI.BeginGroup(r); s_cursor = Vector2.zero; s_lineStart = 0; }
        public static void EndArea() { GUI.EndGroup(); }
        public static void BeginHorizontal(params GUILayoutOption[] options) { s_horizontal.Push(true); s_lineStart = s_cursor.x; }
        public static void EndHorizontal()
        {
            if (s_horizontal.Count > 0) s_horizontal.Pop();
            s_cursor = new Vector2(s_lineStart, s_cursor.y + 30);
        }
        public static void BeginVertical(params GUILayoutOption[] options) { s_horizontal.Push(false); }
        public static void EndVertical() { if (s_horizontal.Count > 0) s_horizontal.Pop(); if (s_horizontal.Count > 0 && s_horizontal.Peek()) s_cursor.x += 100; }
        /// <summary>
        /// Returns the scroll position unchanged and neither clips nor offsets the content, whereas
        /// Unity draws a scrolling view.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scroll, params GUILayoutOption[] options) { return scroll; }
        public static void EndScrollView() { }
        public static void Space(float pixels) { if (s_horizontal.Count > 0 && s_horizontal.Peek()) s_cursor.x += pixels; else s_cursor.y += pixels; }
        public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(Next(), text); }
        public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Label(Next(), image); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(Next(), text); }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return GUI.Button(Next(), image); }
    }

    public static class Graphics
    {
        public static void DrawTexture(Rect r, Texture image) { GUI.Record("Graphics.DrawTexture", r, image == null ? "" : "<" + image.name + ">", null); }
        public static void DrawTexture(Rect r, Texture image, Material mat) { DrawTexture(r, image); }
        public static void DrawTexture(Rect r, Texture image, Rect source, int left, int right, int top, int bottom) { DrawTexture(r, image); }
        /// <summary>
        /// Empty, so nothing is copied into dest, unlike Unity.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
