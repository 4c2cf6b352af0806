// Stand-in for Unity's post-processing stack (v1): PostProcessingBehaviour on a camera, its profile and
// the profile's effect models. Each model keeps whether it is on and the settings last written to it; nothing is drawn.
namespace UnityEngine.PostProcessing
{
    public abstract class PostProcessingModel
    {
        public bool enabled { get; set; }

        /// <summary>The game's hold on a model: a blocked model is not drawn, its enabled flag left as set.</summary>
        public bool blocked { get; set; }
    }

    /// <summary>Depth of field.</summary>
    public class DepthOfFieldModel : PostProcessingModel
    {
        public enum KernelSize { Small, Medium, Large, VeryLarge }

        public struct Settings
        {
            public float focusDistance;
            public float aperture;
            public float focalLength;
            public KernelSize kernelSize;
        }

        public Settings settings { get; set; } = new Settings { focusDistance = 10f, aperture = 5.6f, focalLength = 50f, kernelSize = KernelSize.Medium };
    }

    /// <summary>Colour grading.</summary>
    public class ColorGradingModel : PostProcessingModel
    {
        public struct BasicSettings
        {
            public float brightnessAdjust;
        }

        public struct Settings
        {
            public BasicSettings basic;
        }

        public Settings settings { get; set; }
    }

    /// <summary>Vignette.</summary>
    public class VignetteModel : PostProcessingModel
    {
        public struct Settings
        {
            public float intensity;
            public float smoothness;
        }

        public Settings settings { get; set; } = new Settings { intensity = 0.45f, smoothness = 0.2f };
    }

    /// <summary>Chromatic aberration.</summary>
    public class ChromaticAberrationModel : PostProcessingModel
    {
        public struct Settings
        {
            public float intensity;
        }

        public Settings settings { get; set; } = new Settings { intensity = 0.1f };
    }

    /// <summary>User lookup texture, with the game's distance falloff.</summary>
    public class UserLutModel : PostProcessingModel
    {
        public struct Settings
        {
            public float falloffStart;
            public float falloffWidth;
            public float weight;
        }

        public Settings settings { get; set; }
    }

    /// <summary>Debug views.</summary>
    public class BuiltinDebugViewsModel : PostProcessingModel
    {
        public enum Mode { None, Depth, Normals, MotionVectors, AmbientOcclusion, EyeAdaptation, FocusPlane, PreGradingLog, LogLut, UserLut }

        public struct Settings
        {
            public Mode mode;
        }

        public Settings settings { get; set; }
    }

    /// <summary>The game's colour strokes: two coloured light sources laid over the picture.</summary>
    public class ColorStrokesModel : PostProcessingModel
    {
        public struct Settings
        {
            public Vector3 lightSrcPos0;
            public Vector3 lightSrcSize0;
            public Color lightSrcColor0;
            public Vector3 lightSrcPos1;
            public Vector3 lightSrcSize1;
            public Color lightSrcColor1;
        }

        public Settings settings { get; set; }
    }

    public class PostProcessingProfile : ScriptableObject
    {
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
        public ColorGradingModel colorGrading = new ColorGradingModel();
        public VignetteModel vignette = new VignetteModel();
        public ChromaticAberrationModel chromaticAberration = new ChromaticAberrationModel();
        public UserLutModel userLut = new UserLutModel();
        public BuiltinDebugViewsModel debugViews = new BuiltinDebugViewsModel();
        public ColorStrokesModel colorStrokes = new ColorStrokesModel();
        public BloomModel bloom = new BloomModel();
        public AmbientOcclusionModel ambientOcclusion = new AmbientOcclusionModel();
        public AntialiasingModel antialiasing = new AntialiasingModel();
        public EyeAdaptationModel eyeAdaptation = new EyeAdaptationModel();
        public FogModel fog = new FogModel();
        public MotionBlurModel motionBlur = new MotionBlurModel();
        public ScreenSpaceReflectionModel screenSpaceReflection = new ScreenSpaceReflectionModel();
        public VolumetricFogModel vfog = new VolumetricFogModel();
    }

    /// <summary>The behaviour on a camera that applies its profile.</summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }
}
