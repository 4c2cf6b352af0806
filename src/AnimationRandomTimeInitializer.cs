/*
 * On start, jumps an Animator's current state and a legacy Animation's default clip, whichever are
 * assigned, to one random normalized time drawn between the two range fields.
 */
using System;
using UnityEngine;
using GALROLIA3;

public class AnimationRandomTimeInitializer : MonoBehaviour
{
    public Animator m_animator;
    public Animation m_animation;
    [Range(0f, 1f)]
    public float m_startRange;
    [Range(0f, 1f)]
    public float m_endRange = 1f;

    private void Start()
    {
        if (m_animator != null)
        {
            // The random value in [0,1] is scaled by the width of the range and offset by the
            // smaller bound, so reversed bounds still work: start 0.8 and end 0.2 give a time
            // between 0.2 and 0.8.
            m_animator.ForceStateNormalizedTime(((UnityEngine.Random.value * Mathf.Abs(m_endRange - m_startRange))) + Mathf.Min(m_startRange, m_endRange));
        }

        if (m_animation != null)
        {
            AnimationState state = m_animation[m_animation.clip.name];
            if (state != null)
            {
                state.normalizedTime = UnityEngine.Random.value * Mathf.Abs(m_endRange - m_startRange) + Mathf.Min(m_startRange, m_endRange);
            }
            else
            {
                T_EF48DC26.ErrorMsg(string.Format("AnimationRandomTimeInitializer: No clip was found on the animation component  {0}, please drag one in", name));
            }
        }
    }
}
