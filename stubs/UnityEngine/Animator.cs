// Stand-in for Unity's Animator: a plain state holder (its playback speed and the normalized time forced on
// its current state); nothing is animated.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private float m_stateNormalizedTime;

        public float speed { get; set; } = 1f;

        /// <summary>Puts the current state at that point of its length (0 start, 1 end).</summary>
        public void ForceStateNormalizedTime(float normalizedTime) { m_stateNormalizedTime = normalizedTime; }
    }
}
