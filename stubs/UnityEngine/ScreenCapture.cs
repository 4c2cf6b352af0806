// Stand-in for Unity's ScreenCapture: nothing is drawn, so no picture exists to save; it keeps the path of
// the last capture asked for.
namespace UnityEngine
{
    public static class ScreenCapture
    {
        public static string lastCapturePath { get; private set; }
        public static void CaptureScreenshot(string filename) { lastCapturePath = filename; }
    }
}
