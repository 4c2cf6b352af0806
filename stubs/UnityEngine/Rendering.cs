// Stand-in for what Unity draws, sounds or animates: plain state holders (a Renderer keeps its materials, an
// Animation its clips and what plays, sampled onto its bones in AnimationCurves.cs); nothing is drawn or played. Art that is not shipped is a blank instance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader, a different one on every call, even a name no shader has;
        /// Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public partial class Material : Object
    {
        private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (var p in source.m_properties) m_properties[p.Key] = p.Value; name = source.name; }
        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColorArray(string name, Color[] values) { m_properties[name] = values; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public int renderQueue { get; set; }
        public bool HasProperty(string property) => m_properties.ContainsKey(property);
        public void SetColor(string property, Color value) { m_properties[property] = value; }
        public Color GetColor(string property) => m_properties.TryGetValue(property, out object v) && v is Color c ? c : Color.white;
        public void SetFloat(string property, float value) { m_properties[property] = value; }
        public float GetFloat(string property) => m_properties.TryGetValue(property, out object v) && v is float f ? f : 0f;
        public void SetInt(string property, int value) { m_properties[property] = value; }
        public int GetInt(string property) => m_properties.TryGetValue(property, out object v) && v is int i ? i : 0;
        public void SetVector(string property, Vector4 value) { m_properties[property] = value; }
        public Vector4 GetVector(string property) => m_properties.TryGetValue(property, out object v) && v is Vector4 x ? x : Vector4.zero;
        public void SetTexture(string property, Texture value) { m_properties[property] = value; }
        public Texture GetTexture(string property) => m_properties.TryGetValue(property, out object v) ? v as Texture : null;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Each read gives a new 4 by 4 texture, where Unity hands back one shared built-in
        /// texture.
        /// </summary>
        public static Texture2D whiteTexture => new Texture2D(4, 4) { name = "white" };
        public static Texture2D blackTexture => new Texture2D(4, 4) { name = "black" };
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; } = new Texture2D();
        public Rect rect => new Rect(0f, 0f, texture.width, texture.height);
    }

    public class Font : Object { }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public int vertexCount => vertices.Length;
        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
                var b = new Bounds(vertices[0], Vector3.zero);
                foreach (Vector3 v in vertices) b.Encapsulate(v);
                return b;
            }
        }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; }
        /// <summary>
        /// Normals come back as one zero vector per vertex, where Unity computes them from the
        /// triangles.
        /// </summary>
        public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get => mesh; set => mesh = value; }
    }

    public partial class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Visible here means only enabled and active in the hierarchy; Unity counts a renderer
        /// visible when some camera renders it, shadow casting included.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public Material[] sharedMaterials { get; set; } = { new Material() };
        /// <summary>
        /// Reading materials or material gives the shared materials themselves; Unity copies them
        /// for this renderer on first read, so here a change reaches every renderer holding the
        /// same instance.
        /// </summary>
        public Material[] materials { get => sharedMaterials; set => sharedMaterials = value; }
        public Material sharedMaterial { get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null; set => sharedMaterials = new[] { value }; }
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public UnityEngine.Rendering.LightProbeUsage lightProbeUsage { get; set; } = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
        /// <summary>World bounds: the mesh's bounds, or a point at the object's position.</summary>
        public virtual Bounds bounds
        {
            get
            {
                Mesh mesh = GetComponent<MeshFilter>()?.mesh;
                if (mesh == null || mesh.vertexCount == 0) return new Bounds(transform.position, Vector3.zero);
                Bounds local = mesh.bounds;
                var b = new Bounds(transform.TransformPoint(local.min), Vector3.zero);
                b.Encapsulate(transform.TransformPoint(local.max));
                return b;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
        public Mesh sharedMesh { get; set; }
        public Transform rootBone { get; set; }
    }

    public partial class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class TrackedReference
    {
        public static bool operator ==(TrackedReference x, TrackedReference y) => ReferenceEquals(x, y);
        public static bool operator !=(TrackedReference x, TrackedReference y) => !ReferenceEquals(x, y);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public static implicit operator bool(TrackedReference exists) => exists is not null;
    }

    public class AnimationState : TrackedReference
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public float time { get; set; }
        public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }
        public float speed { get; set; } = 1f;
        public float length => clip != null ? clip.length : 0f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public readonly List<Transform> mixingTransforms = new List<Transform>();
        public void AddMixingTransform(Transform mix) { mixingTransforms.Add(mix); }
    }

    /// <summary>Legacy animation: keeps its clips and which of them play; the engine's frames move them on and sample them (AnimationCurves.cs).</summary>
    public partial class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_stateList = new List<AnimationState>();
        // The clips set on the component (its serialized animations), each a state under its name from the first use.
        [SerializeField] private AnimationClip[] m_Animations = new AnimationClip[0];
        private bool m_clipsAdded;
        private List<AnimationState> m_states
        {
            get
            {
                if (!m_clipsAdded) { m_clipsAdded = true; foreach (AnimationClip c in m_Animations) AddClip(c, c.name); }
                return m_stateList;
            }
        }
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => m_states.Any(s => s.enabled);
        public int GetClipCount() => m_states.Count;
        public AnimationState this[string name] => m_states.FirstOrDefault(s => s.name == name);
        public IEnumerator GetEnumerator() => m_states.ToArray().GetEnumerator();
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
        }
        public void RemoveClip(string clipName) { m_states.RemoveAll(s => s.name == clipName); }
        public bool IsPlaying(string name) => this[name]?.enabled ?? false;
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in m_states) if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) s.enabled = false;
            state.enabled = true;
            state.weight = 1f;
            state.time = 0f;
            return true;
        }
        /// <summary>
        /// Both overloads switch at once as Play does, and the second ignores fadeLength; Unity
        /// blends the new clip in over the fade time and fades the others out.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (AnimationState s in m_states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
    }
}

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 2;
        public int samples => (int)(length * frequency);
    }
}
