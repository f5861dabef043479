// Stand-in for the engine's built-in components: Animation, renderers and materials, Camera, GUITexture, GUIText, AudioSource.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationBlendMode { Blend, Additive }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers, PlayNow }

    public class AnimationClip : Object { public float length = 1f; public WrapMode wrapMode; }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f, time, weight = 1f;
        public bool enabled;
        public int layer;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float length { get { return clip.length; } }
        public float normalizedTime { get { return length > 0 ? time / length : 0f; } set { time = value * length; } }
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        internal AnimationState Copy() { var s = (AnimationState)MemberwiseClone(); return s; }
    }

    /// Plays named clips in time: a clip stops at its end unless it loops or clamps; clips are 1 s unless the prefab says.
    public class Animation : Behaviour, IEnumerable
    {
        internal List<AnimationState> m_states = new List<AnimationState>();
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public AnimationClip clip;

        /// Prefab setting: `name[:seconds[:WrapMode]]` clips, comma separated; the first is the default clip.
        internal string clips
        {
            set
            {
                foreach (string spec in value.Split(','))
                {
                    string[] p = spec.Split(':');
                    var c = new AnimationClip { name = p[0], length = p.Length > 1 ? float.Parse(p[1], CultureInfo.InvariantCulture) : 1f };
                    if (p.Length > 2) c.wrapMode = (WrapMode)System.Enum.Parse(typeof(WrapMode), p[2]);
                    AddClip(c, c.name);
                    if (clip == null) clip = c;
                }
            }
        }

        public void AddClip(AnimationClip c, string newName)
        {
            m_states.RemoveAll(s => s.name == newName);
            m_states.Add(new AnimationState { name = newName, clip = c, wrapMode = c.wrapMode });
        }
        public int GetClipCount() { return m_states.Count; }
        public AnimationState this[string name] { get { return m_states.FirstOrDefault(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return m_states.ToArray().GetEnumerator(); }

        public bool isPlaying { get { return m_states.Any(s => s.enabled); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
        public bool Play(string name, PlayMode mode)
        {
            AnimationState s = this[name];
            if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in m_states)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0f; }
            if (!s.enabled) s.time = 0f;
            s.enabled = true;
            s.weight = 1f;
            return true;
        }
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
        public void Blend(string name) { Blend(name, 1f, 0.3f); }
        public void Blend(string name, float targetWeight) { Blend(name, targetWeight, 0.3f); }
        public void Blend(string name, float targetWeight, float fadeLength)
        {
            AnimationState s = this[name];
            if (s == null) return;
            s.enabled = true; s.weight = targetWeight;
        }
        public void Stop() { foreach (AnimationState s in m_states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
        public void Rewind() { foreach (AnimationState s in m_states) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
        public void Sample() { }

        internal void OnLive() { if (playAutomatically && clip != null && enabled) Play(clip.name); }

        internal void Step(float dt)
        {
            if (!enabled) return;
            foreach (AnimationState s in m_states)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                float len = s.length;
                if (len <= 0f || s.time < len) continue;
                WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong) s.time %= len;
                else if (mode == WrapMode.ClampForever) s.time = len;
                else { s.enabled = false; s.time = 0f; }
            }
        }

        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            var a = (Animation)clone;
            a.m_states = m_states.Select(s => s.Copy()).ToList();
            a.playAutomatically = playAutomatically; a.wrapMode = wrapMode; a.clip = clip;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        public Shader shader;
        public Texture mainTexture;
        public Material() { shader = Shader.Find("Diffuse"); m_colors["_Color"] = Color.white; }
        public Material(Shader shader) : this() { this.shader = shader; }
        public Material(Material source) : this() { CopyPropertiesFromMaterial(source); name = source.name; }
        public void CopyPropertiesFromMaterial(Material source)
        {
            shader = source.shader; mainTexture = source.mainTexture;
            foreach (var kv in source.m_colors) m_colors[kv.Key] = kv.Value;
            foreach (var kv in source.m_floats) m_floats[kv.Key] = kv.Value;
        }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public bool HasProperty(string property) { return m_colors.ContainsKey(property) || m_floats.ContainsKey(property); }
        public Color GetColor(string property) { return m_colors.TryGetValue(property, out Color c) ? c : Color.black; }
        public void SetColor(string property, Color c) { m_colors[property] = c; }
        public float GetFloat(string property) { return m_floats.TryGetValue(property, out float f) ? f : 0f; }
        public void SetFloat(string property, float f) { m_floats[property] = f; }
        public void SetTexture(string property, Texture t) { if (property == "_MainTex") mainTexture = t; }
        /// Prefab setting: `_Name:r,g,b,a` adds a colour property, as a material's shader would have.
        internal string colorProperty { set { string[] p = value.Split(':'); m_colors[p[0]] = (Color)Prefab.Convert(p[1], typeof(Color), name); } }
    }

    public class Renderer : Component
    {
        internal bool m_enabled = true;
        Material m_shared, m_instance;
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public bool castShadows, receiveShadows;
        public bool isVisible { get { return m_enabled && gameObject.m_active; } }
        public Material sharedMaterial { get { return m_instance ?? (m_shared ?? (m_shared = new Material { name = "Default-Diffuse" })); } set { m_shared = value; m_instance = null; } }
        public Material material
        {
            get { return m_instance ?? (m_instance = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }); }
            set { m_instance = value; }
        }
        public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
        public Material[] sharedMaterials { get { return new[] { sharedMaterial }; } }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
        internal override void CopyTo(Component clone)
        {
            var r = (Renderer)clone;
            r.m_enabled = m_enabled; r.m_shared = m_shared; r.m_instance = m_instance == null ? null : new Material(m_instance);
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class MeshFilter : Component { }

    public class LineRenderer : Renderer
    {
        public Vector3[] Positions = new Vector3[2];
        public bool useWorldSpace = true;
        public float startWidth = 1f, endWidth = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        public void SetVertexCount(int count) { System.Array.Resize(ref Positions, count); }
        public void SetPosition(int index, Vector3 position) { Positions[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            var l = (LineRenderer)clone;
            l.Positions = (Vector3[])Positions.Clone(); l.useWorldSpace = useWorldSpace;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
        public bool orthographic;
        public Color backgroundColor = Color.black;
        public int cullingMask = -1;
        public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
        public static Camera mainCamera { get { return main; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
            if (halfH == 0) halfH = 1e-6f;
            return new Vector3((v.x / (halfH * aspect) + 1f) * 0.5f * Screen.width, (v.y / halfH + 1f) * 0.5f * Screen.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * s.z;
            var v = new Vector3((s.x / Screen.width * 2f - 1f) * halfH * aspect, (s.y / Screen.height * 2f - 1f) * halfH, s.z);
            return transform.position + transform.rotation * v;
        }
        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            var c = (Camera)clone;
            c.fieldOfView = fieldOfView; c.orthographic = orthographic; c.orthographicSize = orthographicSize; c.depth = depth;
        }
    }

    public abstract class GUIElement : Behaviour { }

    /// A screen picture placed in viewport units by its transform, plus a pixel inset; positions count y up.
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = s.x * Screen.width, h = s.y * Screen.height;
            return new Rect(p.x * Screen.width - w * 0.5f + pixelInset.x, p.y * Screen.height - h * 0.5f + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
        }
        public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.m_active && GetScreenRect().Contains(screenPosition); }
        public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            var g = (GUITexture)clone;
            g.texture = texture; g.color = color; g.pixelInset = pixelInset;
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Font font;
        public Material material = new Material();
        public Vector2 pixelOffset;
        public TextAnchor anchor;
        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            var g = (GUIText)clone;
            g.text = text; g.font = font; g.material = new Material(material);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake;
        public float volume = 1f, pitch = 1f;
        public bool isPlaying;
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        internal override void CopyTo(Component clone)
        {
            base.CopyTo(clone);
            var a = (AudioSource)clone;
            a.clip = clip; a.loop = loop; a.mute = mute; a.playOnAwake = playOnAwake; a.volume = volume;
        }
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
