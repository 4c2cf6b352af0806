// Stand-in for the engine's quality settings (frame sync, shadow resolution), the displays and the audio
// listener: plain state holders, as nothing is drawn or heard; the main display is the screen.
namespace UnityEngine
{
    public enum ShadowResolution
    {
        Low,
        Medium,
        High,
        VeryHigh
    }

    public static partial class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
        public static ShadowResolution shadowResolution { get; set; } = ShadowResolution.High;
    }

    public class Display
    {
        public static Display main { get; } = new Display();
        public int systemWidth => Screen.currentResolution.width;
        public int systemHeight => Screen.currentResolution.height;
    }

    public class AudioListener : Behaviour
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum LightShadowResolution
    {
        FromQualitySettings = -1,
        Low,
        Medium,
        High,
        VeryHigh
    }
}
