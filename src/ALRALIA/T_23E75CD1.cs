using UnityEngine;

namespace ALRALIA
{
    /// <summary>
    /// The camera look a scene falls back on: the colour strokes, vignette and fog that the camera
    /// API writes when a camera does not use its own. Start as a camera's own colour strokes start,
    /// with no vignette and the engine's default fog.
    /// </summary>
    public partial class T_23E75CD1
    {
        public class ColorStrokesSettings
        {
            public Vector3 m_colorStroke0Position = new Vector3(0f, 1.2f, 0.2f);
            public Vector3 m_colorStroke0Size = new Vector3(2.4f, 1.24f, 0.2f);
            public Color32 m_colorStroke0Color = new Color32(4, 23, 187, 206);
            public Vector3 m_colorStroke1Position = new Vector3(0f, -1.2f, 0.4f);
            public Vector3 m_colorStroke1Size = new Vector3(3f, 1f, 0.5f);
            public Color32 m_colorStroke1Color = new Color32(0, 82, 29, 15);
        }

        public class VignetteSettings
        {
            public float m_vignetting;
            public float m_smoothness;
            public float m_chromaticAberration;
        }

        public class FogSettings
        {
            public Color32 m_globalFogColor = new Color32(128, 128, 128, 255);
            public float m_globalFogMinDistance = 0f;
            public float m_globalFogMaxDistance = 300f;
        }

        public static ColorStrokesSettings s_defaultColorStrokesSettings = new ColorStrokesSettings();
        public static VignetteSettings s_defaultVignetteSettings = new VignetteSettings();
        public static FogSettings s_defaultFogSettings = new FogSettings();
    }
}
