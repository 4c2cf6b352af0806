/*
 * Plays, stops or replays one legacy Animation clip as colliders enter and leave this object's
 * trigger. Start moves the object to the "WorldInteraction" layer, fills in the clip name and
 * settles the conflicting flags. The trigger callbacks apply the enter and exit settings and
 * record whether something is inside. Update ticks a single delay timer that both gates enter
 * actions and paces auto-restarts. m_animationActive records whether the last explicit action was
 * a play or a stop, and restarts act only after a play.
 */
using UnityEngine;
using GALROLIA3;

[RequireComponent(typeof(Collider))]
public class AnimationTriggerHotspot : MonoBehaviour
{
    [Tooltip("Drag a Legacy Animation Component here to have the clip named in the field below changed based on the collider")]
    public Animation m_animation;
    [Tooltip("You may manually type a name here to define an animation on the above Animation that will play. Leaving this field blank will cause it to use the default animation on the Animation component. If you use a non-default animation, the clip name you use must be in the animations list on the Animation component.")]
    public string m_animationName;
    [Tooltip("Checking this box will cause the animation to stop playing (pause) when the player exits the trigger. It will supercece the Start On Exit and Auto Restart While Outside checkboxes.")]
    public bool m_stopOnExit;
    [Tooltip("Checking this box will restart the animation every time the delay between actions counts down while the player remains inside the trigger. This can be used to effectively loop non-looping animations. If you have an animation that takes 2 seconds to play and a Delay Between Actions of 10 seconds, the animation will play followed by 8 seconds of delay then play again.")]
    public bool m_autoRestartWhileInside;

    [Tooltip("Checking this box will cause the animation to start playing when the player enters the trigger. It will supercede the Stop On Enter checkbox.")]
    [Space(10f)]
    public bool m_startOnEnter = true;
    [Tooltip("Checking this box will cause the animation to stop playing when the player enters the trigger. This is superceded by Start On Enter.")]
    [Space(10f)]
    public bool m_stopOnEnter;

    [Tooltip("Checking this box will cause the animation to start playing when the player leaves the trigger. This is superceded by Stop On Exit.")]
    public bool m_startOnExit;
    [Tooltip("Checking this box will restart the animation every time the delay between actions counts down while the player remains outside the trigger.")]
    public bool m_autoRestartWhileOutside;

    [Space(10f)]
    [Tooltip("Check this box instead of the \"Play Automatically\" box on the Animation Component! Checking this box will have the same effect that checking the \"Play Automatically\" box on the Animation component will have but is imperative to this script working.")]
    public bool m_playAutomatically;
    [Tooltip("The delay between each entry trigger event in seconds. This delay will apply to any of the On Enter checkboxes but not the On Exit checkboxes. If the player enters a collider, immediately leaves and comes back 5 seconds later but the Delay Between Actions value is 6 the player will have to leave the collider and re-enter the collider 1 second later for any events to trigger, standing inside the trigger when the timer elapses will not cause the animation to start or stop based on the On Enter settings.")]
    public float m_delayBetweenActions = 1f;

    /// <summary>
    /// Set on every enter and cleared on every exit, for any collider; Update uses it to choose the
    /// inside or outside auto-restart branch.
    /// </summary>
    private bool m_playerInside;
    /// <summary>
    /// True after PlayAnimation and false after StopAnimation; RestartAnimation and
    /// PlayIfNotPlaying do nothing while it is false.
    /// </summary>
    private bool m_animationActive;
    /// <summary>
    /// One timer serves both enter actions and auto-restarts, so an enter action also resets the
    /// auto-restart countdown, and an auto-restart also resets the enter delay.
    /// </summary>
    private T_3A129DE7 m_delayTimer = new T_3A129DE7();

    private void Start()
    {
        // NameToLayer returns -1 when no layer has that name; in that case only a warning is
        // logged and the object keeps its layer.
        int layerMask = LayerMask.NameToLayer("WorldInteraction");
        if (layerMask == -1)
        {
            T_EF48DC26.WarningMsg("ST_Hotspot.Start(): Could not find required \"WorldInteraction\" layer to enforce layer of ST_Hotspot.");
        }
        else 
        {
            gameObject.layer = layerMask;
        }

        // Without an Animation or a default clip, the component disables itself, which stops
        // Update, and the automatic play is skipped.
        if (m_animation == null || m_animation.clip == null)
        {
            enabled = false;
        }
        else
        {
            // A blank name falls back to the default clip's name, so every later Play, Stop and
            // IsPlaying call gets a concrete name.
            if (string.IsNullOrEmpty(m_animationName))
            {
                m_animationName = m_animation.clip.name;
            }

            if (m_playAutomatically)
            {
                PlayAnimation();
                // Starting the timer here also means that an enter arriving before the delay runs
                // out is ignored.
                m_delayTimer.Init(m_delayBetweenActions);
                m_delayTimer.Restart();
            }
        }

        // These precedence rules are applied once, at Start; changing the flags later does not
        // reconcile them again.
        if (m_startOnEnter)
        {
            m_stopOnEnter = false;
        }

        if (m_stopOnExit)
        {
            m_startOnExit = false;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (m_startOnEnter)
        {
            // An enter acts only if the timer was never started or its delay has run out, and a
            // blocked enter is dropped rather than queued. With a delay of 4, an enter at 0 acts,
            // a re-enter at 3 does nothing and a re-enter at 5 acts.
            if (!m_delayTimer.Running || m_delayTimer.IsElapsed)
            {
                PlayAnimation();
                // With a delay of zero or less the timer is not re-armed here.
                if (m_delayBetweenActions > 0f)
                {
                    m_delayTimer.Init(m_delayBetweenActions);
                    m_delayTimer.Restart();
                }
            }
        }
        else if (m_stopOnEnter)
        {
            if (!m_delayTimer.Running || m_delayTimer.IsElapsed)
            {
                StopAnimation();
                if (m_delayBetweenActions > 0f)
                {
                    m_delayTimer.Init(m_delayBetweenActions);
                    m_delayTimer.Restart();
                }
            }
        }

        m_playerInside = true;
    }

    public void OnTriggerExit(Collider other)
    {
        // Exit actions ignore the delay timer, and stop on exit is checked first.
        if (m_stopOnExit)
        {
            StopAnimation();
        }
        else if (m_startOnExit)
        {
            PlayIfNotPlaying();
        }

        m_playerInside = false;
    }

    private void Update()
    {
        // The timer advances only while it is running, and the elapsed checks below depend on this
        // tick.
        if (m_delayTimer.Running)
        {
            m_delayTimer.Update(Time.deltaTime);
        }

        // After each replay the timer is restarted with the delay last given to Init. With a delay
        // of 10 and a 2-second clip, the clip replays every 10 seconds.
        if (m_autoRestartWhileInside && m_playerInside)
        {
            if (m_delayTimer.Running && m_delayTimer.IsElapsed)
            {
                RestartAnimation();
                m_delayTimer.Restart();
            }
        }
        else if (m_autoRestartWhileOutside && !m_playerInside)
        {
            if (m_delayTimer.Running && m_delayTimer.IsElapsed)
            {
                RestartAnimation();
                m_delayTimer.Restart();
            }
        }
    }

    private void PlayAnimation()
    {
        if (m_animation != null)
        {
            // PlayMode.StopAll halts every other clip on this Animation component before the named
            // clip plays.
            m_animation.Play(m_animationName, PlayMode.StopAll);
            m_animationActive = true;
        }
    }

    /// <summary>
    /// This replays the clip only if the last explicit action was a play.
    /// </summary>
    private void RestartAnimation()
    {
        if (m_animation != null && m_animationActive)
        {
            PlayAnimation();
        }
    }

    /// <summary>
    /// This plays the clip only when the last explicit action was a play and the named clip is not
    /// currently playing.
    /// </summary>
    private void PlayIfNotPlaying()
    {
        if (m_animation != null && m_animationActive)
        {
            if (!m_animation.IsPlaying(m_animationName))
            {
                PlayAnimation();
            }
        }
    }

    /// <summary>
    /// Clearing m_animationActive blocks auto-restarts and PlayIfNotPlaying until the next
    /// PlayAnimation.
    /// </summary>
    private void StopAnimation()
    {
        if (m_animation != null)
        {
            m_animation.Stop(m_animationName);
            m_animationActive = false;
        }
    }
}
