// Stand-in for the parts of Unity's Shader, Material and AnimationClip that the cameras and effects call:
// shader globals kept by name, material matrices and texture offsets/scales kept as properties, the
// render pass chosen, and the events added to a clip. Nothing is drawn or animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Shader
    {
        private static readonly Dictionary<string, object> s_globals = new Dictionary<string, object>();
        public bool isSupported => true;
        public static void SetGlobalTexture(string name, Texture value) { s_globals[name] = value; }
        public static void SetGlobalColor(string name, Color value) { s_globals[name] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { s_globals[name] = value; }
        public static Texture GetGlobalTexture(string name) => s_globals.TryGetValue(name, out object v) ? v as Texture : null;
        public static Color GetGlobalColor(string name) => s_globals.TryGetValue(name, out object v) && v is Color c ? c : Color.clear;
        public static Vector4 GetGlobalVector(string name) => s_globals.TryGetValue(name, out object v) && v is Vector4 x ? x : Vector4.zero;
    }

    public partial class Material
    {
        /// <summary>The pass last made current for GL drawing.</summary>
        public int activePass { get; private set; } = -1;
        public bool SetPass(int pass) { activePass = pass; return true; }
        public void SetMatrix(string property, Matrix4x4 value) { m_properties[property] = value; }
        public Matrix4x4 GetMatrix(string property) => m_properties.TryGetValue(property, out object v) && v is Matrix4x4 m ? m : Matrix4x4.identity;
        public void SetTextureOffset(string property, Vector2 offset) { m_properties[property + "_Offset"] = offset; }
        public Vector2 GetTextureOffset(string property) => m_properties.TryGetValue(property + "_Offset", out object v) && v is Vector2 o ? o : Vector2.zero;
        public void SetTextureScale(string property, Vector2 scale) { m_properties[property + "_Scale"] = scale; }
        public Vector2 GetTextureScale(string property) => m_properties.TryGetValue(property + "_Scale", out object v) && v is Vector2 s ? s : Vector2.one;
    }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public int intParameter { get; set; }
    }

    public partial class AnimationClip
    {
        private readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public AnimationEvent[] events => m_events.ToArray();
        public void AddEvent(AnimationEvent evt) { m_events.Add(evt); }
    }
}
