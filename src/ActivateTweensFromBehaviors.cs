using UnityEngine;

// Placing this script on a UI widget with tweens and watching the inspector allows the programmer to change the state of the
// tweens on the same widget, which helps with debugging.
public class ActivateTweensFromBehaviors : MonoBehaviour
{


    public TweenBase[] m_tweens;

    public float m_waitTime;

    public bool m_playForward = true;

    public void Awake()
    {
        Init();
    }

    // This function allows for the enabling of the tweens on all levels of activation
    public void Init()
    {
        if (m_tweens == null)
        {
            // Only a null array is filled from this object's components; an empty array from the
            // inspector stays empty and disables the script.
            m_tweens = GetComponents<TweenBase>();
        }

        if (m_tweens == null)
        {
            m_tweens = new TweenBase[0];
            enabled = false;
        }

        else if (m_tweens.Length == 0)
        {
            enabled = false;
        }
    }

    // Sometimes, for wiring purposes, one would like to toggle all of the tweens between active and not active.
    public void EnableTweens(bool _enabled)
    {
        enabled = _enabled;

        // Init is not called first, so this relies on Awake having already run.
        for (int i = 0; i < m_tweens.Length; ++i)
        {
            // A null entry in an inspector-assigned array would throw here.
            m_tweens[i].enabled = _enabled;
        }

    }

    // Figuring out how long the tween should wait before beginning -- allows for rapid tweens and subsequent transitions
    // from one state to the next while still showing the tween in its current state.  Can also be used for pop in effects.
    public void OnEnable()
    {

        // A wait time of zero resets straight away; any other value waits in a coroutine and then
        // resets.
        if (m_waitTime != 0)
        {
            StartCoroutine(_WaitForTime());
        }

        else
        {
            ResetTweens();
        }

    }

    private System.Collections.IEnumerator _WaitForTime()
    {
        yield return SUtils.Seconds(m_waitTime);
        ResetTweens();
        yield break;
    }

    // Only sets direction so that the tween will animate which ever direction is specified, but will not reset it.
    public void SetDirection(bool _forward = true)
    {
        Init();

        // The direction is stored so that later resets keep using it.
        m_playForward = _forward;

        for (int i = 0; i < m_tweens.Length; ++i)
        {
            m_tweens[i].SetDirection(m_playForward);
        }
    }
    

    // Resets the tweens to the correct direction and to the beginning of rendering so that it may be tweened
    // from the current state.
    public void ResetTweens(bool _enabled = true)
    {

        Init();

        for (int i = 0; i < m_tweens.Length; ++i)
        {

            // The direction must be set before ResetToBeginning, so that the beginning is taken
            // from the new direction.
            m_tweens[i].SetDirection(m_playForward);
            m_tweens[i].ResetToBeginning();
            m_tweens[i].enabled = _enabled;
        }
    }

    // Sometimes for consistency, the tweens may need to be reset regardless of whether
    // something has changed.  This flag produces a consistent result.
    public void ResetsTweenIfChangingEnabled(bool _enabled = true)
    {

        Init();

        // Only the first tween is checked as representative; the others are assumed to share its
        // enabled state and direction.
        if (m_tweens.Length > 0 && (m_tweens[0].enabled != _enabled
            || (m_tweens[0].direction == TweenEnums.Direction.Forward) != m_playForward))
        {
            for (int i = 0; i < m_tweens.Length; ++i)
            {

                m_tweens[i].SetDirection(m_playForward);
                m_tweens[i].ResetToBeginning();
                m_tweens[i].enabled = _enabled;
            }
        }

    }

}
