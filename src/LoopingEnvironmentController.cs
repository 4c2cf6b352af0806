/*
 * Drives the Animator on its own object. SetDrivenValue stores a normalized time that the next
 * LateUpdate applies once. SetSpeed sets the playback speed and fetches the Animator itself if
 * Start has not run yet.
 */
using System;
using UnityEngine;
using GALROLIA3;

[RequireComponent(typeof(Animator))]
public class LoopingEnvironmentController : MonoBehaviour
{
    private Animator m_animator;

    private float m_drivenValue;
    private bool m_hasDrivenValue;

    private void Start()
    {
        m_animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Only the last value set before LateUpdate is applied.
    /// </summary>
    public void SetDrivenValue(float normalizedTime)
    {
        m_drivenValue = normalizedTime;
        m_hasDrivenValue = true;
    }

    public void SetSpeed(float speed)
    {
        if (m_animator != null)
        {
            m_animator.speed = speed;
        }
        else
        {
            // SetSpeed can be reached before Start has cached the Animator, so it is fetched here.
            m_animator = GetComponent<Animator>();
            if (m_animator == null)
            {
                T_EF48DC26.ErrorMsg(string.Format("Looping Environment Controller: This controller object appears to be on a game object with no Animator: {0}", gameObject.name));
            }
            else
            {
                m_animator.speed = speed;
            }
        }
    }

    public void LateUpdate()
    {
        if (m_hasDrivenValue)
        {
            m_animator.ForceStateNormalizedTime(m_drivenValue);
            // Clearing the flag makes each SetDrivenValue call take effect for a single frame.
            m_hasDrivenValue = false;
        }
    }
}
