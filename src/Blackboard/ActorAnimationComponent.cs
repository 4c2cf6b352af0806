using UnityEngine;

public class TestComponent : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

namespace Blackboard
{
    public class AnimationComponent : ActorComponent
    {
    }

    public class AnimationTrack
    {
        public float m_weight;
        public string m_name;
        public float m_time;
        public AnimationState m_state;
        public int m_trackIndex;
        public StAnimation m_stAnim;
        public ALRALIA.AnimationType m_animType;
        public bool m_isLibrary;

        /// <summary>
        /// A new track starts with weight 0 and index 0; its other fields stay at their defaults
        /// until a caller sets them.
        /// </summary>
        public AnimationTrack(string name, AnimationState state)
        {
            m_name = name;
            m_weight = 0.0f;
            m_state = state;
            m_trackIndex = 0;
        }
    }

    public class AnimationNetObject : OSuite.Common.NetSerialObject
    {
    }
} // namespace Blackboard

public class ActorAnimationComponent : ActorComponent
{
}
