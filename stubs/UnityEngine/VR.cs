// Stand-in for Unity's VR tracking (UnityEngine.VR.InputTracking): no headset is tracked, so the tracking
// origin has nothing to move.
namespace UnityEngine.VR
{
    public static class InputTracking
    {
        /// <summary>Makes the headset's current pose the origin; with no headset tracked there is no pose.</summary>
        public static void Recenter() { }
    }
}
