// Stand-in for the bloom model of Unity's post-processing stack (v1): it keeps whether it is on and the
// settings last written to it; nothing is drawn.
namespace UnityEngine.PostProcessing
{
    public class BloomModel : PostProcessingModel
    {
        public struct BloomSettings
        {
            public float intensity;
            public float threshold;
        }

        public struct Settings
        {
            public BloomSettings bloom;
        }

        public Settings settings { get; set; } = new Settings { bloom = new BloomSettings { intensity = 0.5f, threshold = 1.1f } };
    }
}
