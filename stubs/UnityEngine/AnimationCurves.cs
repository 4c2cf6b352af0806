// Stand-in for Unity's animation curves and the legacy Animation's sampling: a clip carries curves from its view
// (a bone path below the Animation's object, a Transform property such as localPosition.y, localEulerAngles.x or
// localScale.z, and keys), and each frame, after the coroutines and before LateUpdate, every enabled Animation on an
// active object advances its enabled states' time by their speed and samples their curves onto those bones, as Unity
// does: blended states by their weights (normalized), additive ones by their weighted change from their first key,
// each state kept to its mixing transforms; layers blend as one, and a clamped state plays on at its end.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys { get; set; } = new Keyframe[0];

        /// <summary>The curve at the time: Hermite between the keys by their tangents, the end keys' values outside them.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time > b.time) continue;
                float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
                return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * a.outTangent * dt
                    + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * b.inTangent * dt;
            }
            return keys[keys.Length - 1].value;
        }
    }

    /// <summary>One curve of a clip: the bone's path below the animated object ("" the object), its property, its keys.</summary>
    public class AnimationClipCurveData
    {
        public string path { get; set; } = "";
        public string propertyName { get; set; }
        public AnimationCurve curve { get; set; }
    }

    public partial class AnimationClip
    {
        public List<AnimationClipCurveData> curves { get; set; } = new List<AnimationClipCurveData>();
    }

    public partial class Animation
    {
        // Each animated property's value before the Animation first moved it: what the weights leave of it.
        private readonly Dictionary<(Transform, string), float> m_defaults = new Dictionary<(Transform, string), float>();

        /// <summary>The engine's animation step: every enabled Animation on an active object moves its states on and samples them.</summary>
        internal static void UpdateAll(float deltaTime)
        {
            foreach (GameObject go in Scene.All())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Animation a in go.m_components.OfType<Animation>().ToArray())
                {
                    if (!a.m_enabled || !Object.Alive(a)) continue;
                    foreach (AnimationState s in a.m_states) if (s.enabled) s.time += deltaTime * s.speed;
                    a.Sample();
                }
            }
        }

        /// <summary>Poses the bones at the enabled states' times and weights.</summary>
        public void Sample()
        {
            var blended = new Dictionary<(Transform, string), (float sum, float weight)>();
            var added = new Dictionary<(Transform, string), float>();
            foreach (AnimationState s in m_states)
            {
                if (!s.enabled || s.weight <= 0f || s.clip == null) continue;
                float length = s.clip.length;
                WrapMode wrap = s.wrapMode == WrapMode.Default ? s.clip.wrapMode : s.wrapMode;
                float t = length <= 0f ? 0f : wrap == WrapMode.Loop ? Mathf.Repeat(s.time, length)
                    : wrap == WrapMode.PingPong ? Mathf.PingPong(s.time, length) : Mathf.Clamp(s.time, 0f, length);
                foreach (AnimationClipCurveData c in s.clip.curves)
                {
                    Transform bone = c.path.Length == 0 ? transform : transform.Find(c.path);
                    if (bone == null || c.curve == null) continue;
                    if (s.mixingTransforms.Count > 0 && !s.mixingTransforms.Any(m => bone == m || bone.IsChildOf(m))) continue;
                    var key = (bone, c.propertyName);
                    if (!m_defaults.ContainsKey(key)) m_defaults[key] = Get(bone, c.propertyName);
                    if (s.blendMode == AnimationBlendMode.Additive)
                        added[key] = added.GetValueOrDefault(key) + s.weight * (c.curve.Evaluate(t) - c.curve.Evaluate(0f));
                    else
                    {
                        (float sum, float weight) b = blended.GetValueOrDefault(key);
                        blended[key] = (b.sum + s.weight * c.curve.Evaluate(t), b.weight + s.weight);
                    }
                }
            }
            foreach (var key in blended.Keys.Union(added.Keys).ToList())
            {
                float value = blended.TryGetValue(key, out var b) ? b.sum / b.weight : m_defaults[key];
                Set(key.Item1, key.Item2, value + added.GetValueOrDefault(key));
            }
        }

        private static float Get(Transform t, string property)
        {
            string[] p = property.Split('.');
            Vector3 v = p[0] == "localPosition" ? t.localPosition : p[0] == "localEulerAngles" ? t.localEulerAngles : t.localScale;
            return p[1] == "x" ? v.x : p[1] == "y" ? v.y : v.z;
        }

        private static void Set(Transform t, string property, float value)
        {
            string[] p = property.Split('.');
            Vector3 v = p[0] == "localPosition" ? t.localPosition : p[0] == "localEulerAngles" ? t.localEulerAngles : t.localScale;
            if (p[1] == "x") v.x = value; else if (p[1] == "y") v.y = value; else v.z = value;
            if (p[0] == "localPosition") t.localPosition = v;
            else if (p[0] == "localEulerAngles") t.localEulerAngles = v;
            else t.localScale = v;
        }
    }
}
