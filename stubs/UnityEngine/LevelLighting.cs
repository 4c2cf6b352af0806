// Stand-in for a level's lighting settings in Unity: fog and ambient (RenderSettings), shadow distance and
// cascades (QualitySettings), lightmaps and light probes (LightmapSettings, LightmapData, LightProbes,
// SphericalHarmonicsL2), a light's shadow resolution, a renderer's lightmap slot, shader variant warm-up and
// the old scene unload call. Plain values, read back as set; nothing is lit or rendered.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }

    public enum LightmapsMode
    {
        NonDirectional = 0,
        CombinedDirectional = 1
    }

    public static partial class RenderSettings
    {
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static Material skybox { get; set; }
        public static float haloStrength { get; set; } = 0.5f;
        public static float flareStrength { get; set; } = 1f;
        public static float flareFadeSpeed { get; set; } = 3f;
    }

    public static partial class QualitySettings
    {
        public static float shadowDistance { get; set; } = 150f;
        public static int shadowCascades { get; set; } = 4;
        public static float shadowCascade2Split { get; set; } = 1f / 3f;
        public static Vector3 shadowCascade4Split { get; set; } = new Vector3(0.0667f, 0.2f, 0.4667f);
    }

    public partial class Light
    {
        public LightShadowResolution shadowResolution { get; set; } = LightShadowResolution.FromQualitySettings;
    }

    public partial class Renderer
    {
        /// <summary>The renderer's slot in LightmapSettings.lightmaps; -1 when it has none.</summary>
        public int lightmapIndex { get; set; } = -1;
    }

    public class LightmapData
    {
        public Texture2D lightmapLight { get; set; }
        public Texture2D lightmapDir { get; set; }
    }

    /// <summary>The baked light probes of the loaded scenes: a list of spherical harmonics, one a probe.</summary>
    public class LightProbes : Object
    {
        public SphericalHarmonicsL2[] bakedProbes { get; set; }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; } = LightmapsMode.CombinedDirectional;
        public static LightProbes lightProbes { get; set; }
    }

    /// <summary>A set of shader variants; warming up compiles nothing, as nothing is drawn.</summary>
    public class ShaderVariantCollection : Object
    {
        public bool isWarmedUp { get; private set; }
        public void WarmUp() { isWarmedUp = true; }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Spherical harmonics of the third order: 3 colour channels of 9 coefficients each.</summary>
    public struct SphericalHarmonicsL2
    {
        private float[] m_coefficients;

        public float this[int rgb, int coefficient]
        {
            get => m_coefficients == null ? 0f : m_coefficients[rgb * 9 + coefficient];
            set
            {
                // A struct copy shares no storage with its source, as Unity's 27 fields do.
                float[] copy = new float[27];
                if (m_coefficients != null) m_coefficients.CopyTo(copy, 0);
                copy[rgb * 9 + coefficient] = value;
                m_coefficients = copy;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager
    {
        /// <summary>The old synchronous unload: true when the scene was loaded and is now unloaded.</summary>
        [System.Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(Scene scene) => UnloadSceneAsync(scene) != null;
    }
}
