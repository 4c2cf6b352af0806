// Stand-in for the post-processing stack's (v1) remaining effect models that the game's profile holds and its
// brightness page blocks: each keeps only whether it is on (see PostProcessingModel); nothing is drawn.
namespace UnityEngine.PostProcessing
{
    public class AmbientOcclusionModel : PostProcessingModel { }

    public class AntialiasingModel : PostProcessingModel { }

    public class EyeAdaptationModel : PostProcessingModel { }

    public class FogModel : PostProcessingModel { }

    public class MotionBlurModel : PostProcessingModel { }

    public class ScreenSpaceReflectionModel : PostProcessingModel { }

    /// <summary>The game's volumetric fog.</summary>
    public class VolumetricFogModel : PostProcessingModel { }
}
