using ALRALIA;

namespace StoryEngine {
    /// <summary>
    /// One animation a character plays: its clip name, the Animation's state for it, the weight asked
    /// of it, the asset it came from and the layer kind (body, emotion, speech).
    /// </summary>
    internal class AnimInfo {
        public string m_name;
        public UnityEngine.AnimationState m_state;
        public float m_weight;
        public ActorAnimation m_stAnim;
        public AnimationType m_animType;
        public AnimInfo(string name, UnityEngine.AnimationState state) {
            m_name = name;
            m_state = state;
        }
    }
}
