/// <summary>
/// Moves a target transform's local position with eased TweenPosition animations in response to
/// hover, press and controller selection events. Start records the resting position once and
/// defaults the target to this object; the handlers call it lazily, so events arriving before Start
/// still have a valid base. Disabling snaps any running tween to that resting position and stops
/// it.
/// </summary>
[UnityEngine.AddComponentMenu("NGUI/Interaction/Button Offset")]
public class UIButtonOffset : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform tweenTarget;
    public UnityEngine.Vector3 hover = UnityEngine.Vector3.zero;
    public UnityEngine.Vector3 pressed = new UnityEngine.Vector3(2f, -2f);
    public float duration = 0.2f;

    [System.NonSerialized] private UnityEngine.Vector3 mStartPosition;
    [System.NonSerialized] private bool mStarted;
    [System.NonSerialized] private bool mPressed;

    void Start()
    {
        if (!mStarted)
        {
            mStarted = true;
            if (tweenTarget == null) tweenTarget = transform;
            mStartPosition = tweenTarget.localPosition;
        }
    }

    /// <summary>
    /// On re-enable, reapplies the hover offset if the object is already highlighted.
    /// </summary>
    void OnEnable() { if (mStarted) OnHover(UICamera.IsHighlighted(gameObject)); }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenPosition tw = tweenTarget.GetComponent<TweenPosition>();
            if (tw != null) { tw.value = mStartPosition; tw.enabled = false; }
        }
    }

    void OnPress(bool isPressed)
    {
        // Stored even while disabled; only the two Move helpers read it.
        mPressed = isPressed;

        if (enabled)
        {
            if (!mStarted) Start();

            // On release, returns to the hover offset if still highlighted, otherwise to rest; for
            // example, the default pressed value (2,-2) from a rest position of (10,0) targets
            // (12,-2).
            TweenPosition.Begin(tweenTarget.gameObject, duration, isPressed
                ? mStartPosition + pressed
                : (UICamera.IsHighlighted(gameObject) ? mStartPosition + hover : mStartPosition)
            ).method = UITweener.Method.EaseInOut;
        }
    }

    void OnHover(bool isOver)
    {
        if (enabled)
        {
            if (!mStarted) Start();

            TweenPosition.Begin(tweenTarget.gameObject, duration, isOver
                ? mStartPosition + hover
                : mStartPosition
            ).method = UITweener.Method.EaseInOut;
        }
    }

    private void MoveToHoverPosition() { if (mPressed) TweenPosition.Begin(tweenTarget.gameObject, duration, mStartPosition + hover).method = UITweener.Method.EaseInOut; }
    private void MoveToStartPosition() { if (mPressed) TweenPosition.Begin(tweenTarget.gameObject, duration, mStartPosition).method = UITweener.Method.EaseInOut; }

    void OnSelect(bool isSelected)
    {
        // Deselection always clears the hover offset, but selection applies it only under the
        // controller scheme.
        if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
            OnHover(isSelected);
    }
}
