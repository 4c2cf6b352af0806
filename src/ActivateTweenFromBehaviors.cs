using UnityEngine;

// Placing this script on a UI widget with tweens and watching the inspector allows the programmer to change the state of the
// tweens on the same widget, which helps with debugging.
public class ActivateTweenFromBehaviors : MonoBehaviour
{


    public TweenBase m_tween;

    public float m_waitTime;

    public bool m_playForward = true;

    public void Awake()
    {
        Init();
    }

    // This function allows for the enabling of the tweens on all levels of activation
    public void Init()
    {
        if (m_tween == null)
        {
            // An unassigned inspector field falls back to the first TweenBase on this object; if
            // there is none, the script disables itself.
            m_tween = GetComponent<TweenBase>();
        }

        if (m_tween == null)
        {
            enabled = false;
        }
    }

    // Enabling or disabling the script will enabling er disable the attached tweens
    public void EnableTween(bool _enabled)
    {
        // Init runs again here because this can be called before Awake, for example on an inactive
        // object.
        Init();

        enabled = _enabled;
        if (m_tween != null)
        {
            m_tween.enabled = _enabled;
        }
    }

    // Figuring out how long the tween should wait before beginning -- allows for rapid tweens and subsequent transitions
    // from one state to the next while still showing the tween in its current state.  Can also be used for pop in effects.
    public void OnEnable()
    {

        // A wait time of zero resets at once in the same frame, so the tween starts from its
        // beginning before it draws.
        if (m_waitTime != 0)
        {
            // Any other value, including a negative one, goes through the coroutine and waits
            // before the reset.
            StartCoroutine(_WaitForTime());
        }

        else
        {
            ResetTween();
        }
        
    }

    private System.Collections.IEnumerator _WaitForTime()
    {
        yield return SUtils.Seconds(m_waitTime);
        ResetTween();
        yield break;
    }

    // Resets the tween to the correct direction and to the beginning of rendering the tween so that it may be tweened
    // from the current state.
    public void ResetTween(bool _enabled = true)
    {

        Init();

        if (m_tween != null)
        {
            m_tween.SetDirection(m_playForward);
            m_tween.ResetToBeginning();
            m_tween.enabled = _enabled;
        }
    }

    // Sometimes for consistency, the tween may need to be reset regardless of whether
    // something has changed.  This flag produces a consistent result.
    public void ResetTweenIfChangingEnabled(bool _enabled = true)
    {

        Init();

        if (m_tween != null)
        {

            m_tween.SetDirection(m_playForward);

            // Resets only when the enabled state or the direction really differs, so a tween
            // already running the requested way is not restarted.
            if (m_tween.enabled != _enabled || (m_tween.direction == TweenEnums.Direction.Forward) != m_playForward)
            {
                m_tween.ResetToBeginning();
                m_tween.enabled = _enabled;
            }
        }
        
    }

}
