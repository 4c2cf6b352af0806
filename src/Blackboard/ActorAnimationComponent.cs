/*
 * Declares an empty MonoBehaviour, empty component and network types in the Blackboard namespace,
 * and AnimationTrack, which pairs a named AnimationState with a weight. ActorAnimationComponent
 * shares one track list between its mouth animator and face emotion controller. Each late update,
 * voice lines and emotion events of the actor's playing timeline events set weights in that list,
 * which are then copied onto the animation states.
 */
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
        /// A new track starts at weight 0 and track index 0; the other fields keep their defaults.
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

/// <summary>
/// The animation component of an actor's model: over the model's Animation it makes the mouth animator (lip sync)
/// and the face emotion controller, and each frame writes their weights, from the actor's voice lines and emotion
/// events at its timeline's time, to the animation states.
/// </summary>
public class ActorAnimationComponent : ActorComponent
{
    private ActorModel m_actor;
    private System.Collections.Generic.List<AnimInfo> m_tracks = new System.Collections.Generic.List<AnimInfo>();
    private StoryEngine.MouthAnimator m_mouthAnimator;
    private Gameplay.FaceEmotionController m_faceEmotionController;
    private float m_featherWeight;

    /// <summary>
    /// Must run before LateUpdate does anything. Clearing the list first lets both controllers
    /// build their tracks into it by reference.
    /// </summary>
    public void Setup(ActorModel actor)
    {
        m_actor = actor;
        Animation unityAnimation = GetComponent<Animation>();
        m_tracks.Clear();
        m_mouthAnimator = new StoryEngine.MouthAnimator(ref m_tracks, gameObject, unityAnimation, actor);
        m_faceEmotionController = new Gameplay.FaceEmotionController(ref m_tracks, gameObject, unityAnimation, actor);
        // A negative index means no neutral face was found, so none is enabled.
        if (m_faceEmotionController.m_neutralFaceIndex >= 0)
            m_faceEmotionController.SetNeutralAnimationEnabled(true, ref m_tracks);
    }

    private void LateUpdate()
    {
        if (m_actor == null)
            return;
        float time = m_actor.m_timelineTime;
        // Starts at 1 and is passed through each emotion event in turn, each call returning the
        // weight left for the ones after it.
        float remainingWeight = 1f;
        m_mouthAnimator.UpdateOutsideEvent(ref m_tracks);
        m_faceEmotionController.ResetSortedWeightObjects();
        foreach (BRAROTOR.TimelineEvent timelineEvent in m_actor.PlayingEvents)
        {
            ALRALIA.T_6C80F463 line = timelineEvent as ALRALIA.T_6C80F463;
            ALRALIA.T_F24F8B5F lipSync = line != null ? line.wav as ALRALIA.T_F24F8B5F : null;
            // Only lines whose wav is a T_F24F8B5F and whose _1A93291DB check passes at the
            // current time drive the mouth; other events go to the emotion branch only when they
            // are T_2188093C.
            if (lipSync != null && line._1A93291DB(time))
                m_mouthAnimator.HandleDialog(ref m_tracks, ref m_featherWeight, (t, weights) => lipSync.GetVisemeWeights(t, line.startTime, line.strength, weights), time);
            else if (timelineEvent is ALRALIA.T_2188093C)
                remainingWeight = m_faceEmotionController.HandleEmotionEvent(ref m_tracks, (ALRALIA.T_2188093C)timelineEvent, time, remainingWeight);
        }
        m_faceEmotionController.ProcessWeights(ref m_tracks, 0);
        // A track whose weight is 0 has its state disabled.
        for (int i = 0; i < m_tracks.Count; i++)
        {
            m_tracks[i].m_state.weight = m_tracks[i].m_weight;
            m_tracks[i].m_state.enabled = m_tracks[i].m_weight > 0f;
        }
    }
}
