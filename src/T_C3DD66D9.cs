using System;
using UnityEngine;

/// <summary>
/// The main character, held by the central manager as m_mainCharacter. Only what the cameras, effects,
/// sound zones, the objective look and pushing objects call is here: its object, which they follow, face, flee from or compare
/// with what enters them, and the move its animation plays. Each move's animation is the state of the
/// character's Animation named as the move without its "k" ("ObjectiveLookEnter").
/// </summary>
public partial class T_C3DD66D9 : MonoBehaviour
{
    /// <summary>
    /// Set when the chosen camera start marker asks for it: the character is placed at its start
    /// position again the next time it is enabled, even when it already stands somewhere.
    /// </summary>
    public static bool s_forceRelocateNextEnable;

    /// <summary>The move the character's animation plays.</summary>
    public T_7C97EEE2.eCharMoveAnim m_charAnimState;

    /// <summary>The animation state of each move, indexed by the move; null where the character has none.</summary>
    public AnimationState[] m_animStates;

    /// <summary>True while a moving object (ForceMove) pushes the character.</summary>
    public bool m_pushAnim;

    /// <summary>The flat direction the pushing object moved in when it touched the character.</summary>
    public Vector3 m_nearestDirection;

    /// <summary>The moving object that pushes the character.</summary>
    public ForceMove m_nearestChar;

    private Animation m_animation;

    public void Awake()
    {
        if (GameManager.Instance != null) GameManager.Instance.SetMainCharacter(this);
        m_animation = GetComponentInChildren<Animation>();
        Array moves = Enum.GetValues(typeof(T_7C97EEE2.eCharMoveAnim));
        m_animStates = new AnimationState[moves.Length];
        foreach (T_7C97EEE2.eCharMoveAnim move in moves)
        {
            m_animStates[(int)move] = m_animation != null ? m_animation[move.ToString().Substring(1)] : null;
        }
    }

    public bool IsAnimValid(T_7C97EEE2.eCharMoveAnim move)
    {
        return m_animStates != null && (int)move < m_animStates.Length && m_animStates[(int)move] != null;
    }

    /// <summary>
    /// Plays a move of the objective look (enter, exit). Entering goes on to holding the look when its animation
    /// ends, exiting back to idle; a move without an animation ends at once. The exit plays the same whether or not
    /// the camera was locked (cameraNeverLocked).
    /// </summary>
    public void LaunchObjectiveReminderMotion(T_7C97EEE2.eCharMoveAnim move, bool cameraNeverLocked)
    {
        PlayMove(move);
    }

    private void PlayMove(T_7C97EEE2.eCharMoveAnim move)
    {
        m_charAnimState = move;
        if (IsAnimValid(move))
        {
            m_animation.Play(m_animStates[(int)move].name);
        }
    }

    /// <summary>
    /// A push holds only when the character stands ahead of the pusher along the way it moves; from behind or
    /// beside it the push is dropped. A push that holds is enforced at once.
    /// </summary>
    public void CheckPushLocationFromExternal()
    {
        Vector3 offset = transform.position - m_nearestChar.transform.position;
        offset.y = 0f;
        if (Vector3.Dot(offset, m_nearestDirection) <= 0f)
        {
            m_pushAnim = false;
            return;
        }
        EnforcePushFromExternal();
    }

    /// <summary>
    /// Moves the character along the push direction until it stands at the pusher's radius (flat distance), so
    /// the pusher passes without walking through it.
    /// </summary>
    public void EnforcePushFromExternal()
    {
        Vector3 offset = transform.position - m_nearestChar.transform.position;
        offset.y = 0f;
        Vector3 direction = m_nearestDirection.normalized;
        float radius = m_nearestChar.m_radius;
        if (direction == Vector3.zero || offset.sqrMagnitude >= radius * radius)
        {
            return;
        }
        // The step t along the direction with |offset + t * direction| = radius.
        float along = Vector3.Dot(offset, direction);
        float step = -along + Mathf.Sqrt(along * along - offset.sqrMagnitude + radius * radius);
        transform.position += direction * step;
    }

    /// <summary>
    /// Ends a push once the pusher is gone or stands still by its own rule (moved less than its minimum over its
    /// last frames).
    /// </summary>
    private void UpdatePush()
    {
        if (!m_pushAnim)
        {
            return;
        }
        if (m_nearestChar == null)
        {
            m_pushAnim = false;
            return;
        }
        Vector3[] last = m_nearestChar.m_lastPositions;
        if ((last[0] - last[last.Length - 1]).sqrMagnitude / Time.deltaTime <= m_nearestChar.m_minimumMovementForPushing)
        {
            m_pushAnim = false;
        }
    }

    /// <summary>At the end of the playing move's animation (the engine moves it on), goes on to the next move of the look.</summary>
    public void Update()
    {
        UpdatePush();
        AnimationState state = IsAnimValid(m_charAnimState) ? m_animStates[(int)m_charAnimState] : null;
        bool ended = state == null || state.time >= state.length;
        if (ended && m_charAnimState == T_7C97EEE2.eCharMoveAnim.kObjectiveLookEnter)
        {
            PlayMove(T_7C97EEE2.eCharMoveAnim.kObjectiveLookHold);
        }
        else if (ended && m_charAnimState == T_7C97EEE2.eCharMoveAnim.kObjectiveLookExit)
        {
            PlayMove(T_7C97EEE2.eCharMoveAnim.kIdle);
        }
    }
}
