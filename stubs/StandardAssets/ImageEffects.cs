// Stand-in for Unity's Standard Assets image effects: PostEffectsBase (the base of the game's own effects),
// the sun shafts effect (T_53A129E6, under an obfuscated namespace) and the anti-aliasing component
// (T_ED719371). They keep their settings and make their materials; nothing is drawn.
namespace UnityStandardAssets.ImageEffects
{
    using UnityEngine;

    public class PostEffectsBase : MonoBehaviour
    {
        protected bool isSupported = true;

        public virtual bool CheckResources()
        {
            Debug.LogWarning("CheckResources () for " + ToString() + " should be overwritten.");
            return isSupported;
        }

        /// <summary>The material for the shader: the one given when it already uses it, else a new one; null (and the effect off) without a shader.</summary>
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (!s)
            {
                Debug.Log("Missing shader in " + ToString());
                enabled = false;
                return null;
            }
            if (s.isSupported && m2Create && m2Create.shader == s)
            {
                return m2Create;
            }
            if (!s.isSupported)
            {
                NotSupported();
                return null;
            }
            m2Create = new Material(s);
            m2Create.hideFlags = HideFlags.DontSave;
            return m2Create;
        }

        protected bool CheckSupport(bool needDepth)
        {
            isSupported = true;
            if (!SystemInfo.supportsImageEffects)
            {
                NotSupported();
                return false;
            }
            return true;
        }

        protected void ReportAutoDisable()
        {
            Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform.");
        }

        protected void NotSupported()
        {
            enabled = false;
            isSupported = false;
        }
    }
}

namespace UnityStandardAssets._1CC59503E
{
    using UnityEngine;

    /// <summary>Sun shafts.</summary>
    public class T_53A129E6 : UnityStandardAssets.ImageEffects.PostEffectsBase
    {
        public enum SunShaftsResolution { Low, Normal, High }

        public SunShaftsResolution resolution = SunShaftsResolution.Normal;
        public Transform sunTransform;
        public Color sunColor = Color.white;
        public Color sunThreshold = new Color(0.87f, 0.74f, 0.65f);

        public override bool CheckResources() => isSupported;
    }
}

namespace UnityStandardAssets._12F4575F2
{
    /// <summary>The anti-aliasing component handed to its methods.</summary>
    public class T_ED719371 : UnityEngine.MonoBehaviour { }
}
