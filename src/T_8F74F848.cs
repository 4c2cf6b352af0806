/*
 * Shows a name label and an animated arrow that point at a hotspot's object in the 3D view, and
 * fades them in and out. SetHotSpot binds a hotspot, picks the arrow sprite, mirrors the arrow and
 * places the label to suit the hotspot's pivot, then starts the fade tween unless told to wait.
 * Each Update sets the widget alpha to the screen-edge fade from CheckOnScreen times the
 * shown/hidden alpha. Once the hotspot no longer points back at this label and the tween has
 * stopped, the object deactivates itself. ClearHotSpot fades out before Release, and OnDisable
 * calls the base Release for allocated, pooled instances.
 */
using UnityEngine;

public class T_8F74F848 : T_C714B4A0
{
    public UIWidget m_widget;
    public T_2D9F19A8 m_anchor;
    public UILabel m_name;
    public T_46F34931 m_nameJitter;
    public UISprite m_arrow;
    public UISpriteAnimation m_arrowAnim;
    public T_2C4BC087 m_tweenResetter;
    /// <summary>
    /// Alpha multiplier that is 0 while hidden and 1 otherwise; only the Hidden setter writes it.
    /// </summary>
    private float _visibleAlpha;
    private T_6FD30C1C _hotSpot;
    protected bool _hidden = false;
    /// <summary>
    /// Made anew and marked one-shot in each SetHotSpot, so after a ClearHotSpot fade-out it runs
    /// at most once.
    /// </summary>
    private EventDelegate _releaseDelegate;
    /// <summary>
    /// SmoothDamp velocity state that CheckOnScreen carries between frames while the anchor is
    /// outside the viewport.
    /// </summary>
    private float _fadeVelocity;
    /// <summary>
    /// Screen-edge fade factor from 0 to 1, written by CheckOnScreen and multiplied into the widget
    /// alpha in Update.
    /// </summary>
    private float _screenAlpha = 1.0f;
    /// <summary>
    /// Width of the fade band at each viewport edge, as a fraction of the viewport; with 0.1 the
    /// alpha rises from 0 at the edge to 1 at 10% in.
    /// </summary>
    private static float s_edgeFadeMargin = 0.1f;
    /// <summary>
    /// Gap added between the arrow's end and the label, scaled by the hotspot's m_choiceScale.
    /// </summary>
    private static Vector2 s_nameOffset = new Vector2(36, 36);

    public T_8F74F848()
    {
    }

    /// <summary>
    /// Setting this also sets _visibleAlpha, so the two always agree.
    /// </summary>
    private bool Hidden
    {
        get
        {
            return _hidden;
        }
        set
        {
            if (value)
            {
                _visibleAlpha = 0.0f;
            }
            else
            {
                _visibleAlpha = 1.0f;
            }
            _hidden = value;
        }
    }

    public void SetHotSpot(T_6FD30C1C hotSpot, bool immediate = false)
    {
        // Drops any release callback left by an earlier ClearHotSpot, so a reused label is not
        // deactivated when that old fade-out finishes.
        m_tweenResetter.m_tween.onFinished.Clear();
        _releaseDelegate = new EventDelegate(Release);
        _releaseDelegate.oneShot = true;
        Hidden = false;
        _hotSpot = hotSpot;
        m_anchor.m_anchorObj = hotSpot.m_pointAt;
        // The literal friendly name is used only when the hotspot has no key; the sheet and key
        // are assigned either way.
        if (string.IsNullOrEmpty(_hotSpot.m_nameKey))
        {
            m_name.text = _hotSpot.m_friendlyName;
        }
        m_name.textSheet = _hotSpot.m_localizationSheet;
        m_name.textKey = _hotSpot.m_nameKey;
        // Per-arrow tip offset in unscaled sprite units. It is added to the arrow's trimmed size
        // to place the label and, after mirroring, becomes the anchor offset.
        var value = new Vector2(0.0f, 0.0f);
        switch (_hotSpot.m_arrow)
        {
            case T_6FD30C1C.T_7714DD66.kQuarterCircle:
                T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Quarter_Circle_01", true);
                m_arrowAnim.namePrefix = "Point_Arrow_Line_Quarter_Circle_0";
                value.x = 0.0f;
                value.y = 4.6f;
                break;
            case T_6FD30C1C.T_7714DD66.kFleche:
                T_531F2DD3.SetSprite(m_arrow, "FlecheB128", true);
                m_arrowAnim.namePrefix = "FlecheB";
                value.x = 15.0f;
                value.y = 32.0f;
                break;
            case T_6FD30C1C.T_7714DD66.kEighthCircle:
                T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Eighth_Circle_01", true);
                m_arrowAnim.namePrefix = "Point_Arrow_Line_Eighth_Circle_0";
                value.x = 3.5f;
                value.y = 2.0f;
                break;
            case T_6FD30C1C.T_7714DD66.kSquiggle:
                T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Sqiggle_01", true);
                m_arrowAnim.namePrefix = "Point_Arrow_Line_Sqiggle_0";
                value.x = 2.0f;
                value.y = 2.0f;
                break;
            // Unknown arrow kinds fall back to the quarter-circle arrow and its offsets.
            default:
                T_531F2DD3.SetSprite(m_arrow, "Point_Arrow_Line_Quarter_Circle_01", true);
                m_arrowAnim.namePrefix = "Point_Arrow_Line_Quarter_Circle_0";
                value.x = 0.0f;
                value.y = 4.6f;
                break;
        }
        var localScale = m_arrow.transform.localScale;
        var localPosition = m_name.transform.localPosition;
        // The atlas paddings are subtracted below, so placement uses the sprite's trimmed size
        // rather than its full widget size.
        var atlasSprite = m_arrow.GetAtlasSprite();
        // Negative scale mirrors the arrow toward the pivot corner, and the label goes to the
        // arrow's far end. For kTopLeft with trimmed width 100, value.x 0 and both scales 1, x =
        // 100 + 36 = 136, and y is negated, so the label sits right of and below the anchor. A
        // pivot not listed keeps the arrow's current scale and the label's current position.
        switch (_hotSpot.m_pivot)
        {
            case eUIPivot.kTopLeft:
                localScale.x = -_hotSpot.m_arrowScale;
                localScale.y = _hotSpot.m_arrowScale;
                localPosition.x = (((m_arrow.width - atlasSprite.paddingLeft) - atlasSprite.paddingRight) + value.x) * _hotSpot.m_arrowScale + (s_nameOffset.x * _hotSpot.m_choiceScale);
                localPosition.y = -((((m_arrow.height - atlasSprite.paddingBottom) - atlasSprite.paddingTop) + value.y) * _hotSpot.m_arrowScale + (s_nameOffset.y * _hotSpot.m_choiceScale));
                break;
            case eUIPivot.kTopRight:
                localScale.x = _hotSpot.m_arrowScale;
                localScale.y = _hotSpot.m_arrowScale;
                localPosition.x = -((((m_arrow.width - atlasSprite.paddingLeft) - atlasSprite.paddingRight) + value.x) * _hotSpot.m_arrowScale + (s_nameOffset.x * _hotSpot.m_choiceScale));
                localPosition.y = -((((m_arrow.height - atlasSprite.paddingBottom) - atlasSprite.paddingTop) + value.y) * _hotSpot.m_arrowScale + (s_nameOffset.y * _hotSpot.m_choiceScale));
                break;
            case eUIPivot.kBottomLeft:
                localScale.x = -_hotSpot.m_arrowScale;
                localScale.y = -_hotSpot.m_arrowScale;
                localPosition.x = (((m_arrow.width - atlasSprite.paddingLeft) - atlasSprite.paddingRight) + value.x) * _hotSpot.m_arrowScale + (s_nameOffset.x * _hotSpot.m_choiceScale);
                localPosition.y = (((m_arrow.height - atlasSprite.paddingBottom) - atlasSprite.paddingTop) + value.y) * _hotSpot.m_arrowScale + (s_nameOffset.y * _hotSpot.m_choiceScale);
                break;
            case eUIPivot.kBottomRight:
                localScale.x = _hotSpot.m_arrowScale;
                localScale.y = -_hotSpot.m_arrowScale;
                localPosition.x = -((((m_arrow.width - atlasSprite.paddingLeft) - atlasSprite.paddingRight) + value.x) * _hotSpot.m_arrowScale + (s_nameOffset.x * _hotSpot.m_choiceScale));
                localPosition.y = (((m_arrow.height - atlasSprite.paddingBottom) - atlasSprite.paddingTop) + value.y) * _hotSpot.m_arrowScale + (s_nameOffset.y * _hotSpot.m_choiceScale);
                break;
        }
        transform.localRotation = Quaternion.identity;
        m_name.transform.localScale = (Vector2.one * _hotSpot.m_choiceScale);
        m_name.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 0.0f);
        // The jitter component is given the new base position after the label has moved.
        m_nameJitter.SetPosition(m_name.transform.localPosition);
        // The tip offset takes the arrow's signed scale, so mirroring also flips the side on which
        // the anchor is offset.
        value.x *= localScale.x;
        value.y *= localScale.y;
        m_arrow.transform.localScale = localScale;
        // The hotspot's horizontal UI offset is added only on x.
        m_anchor.m_offset = new Vector3(_hotSpot.m_UIOffsetHorizontal + value.x, value.y, 0.0f);
        m_anchor.UpdatePosition();
        m_tweenResetter.EnableTween(false);
        // With immediate the tween stays disabled; otherwise ResetAlpha restarts it.
        if (!immediate)
        {
            ResetAlpha();
        }
    }

    public void ResetAlpha()
    {
        // The tween plays forward when shown and backward when hidden.
        m_tweenResetter.m_playForward = !Hidden;
        m_tweenResetter.ResetTween(true);
    }

    public void Update()
    {
        // When the hotspot is gone or now points at another label, this one deactivates itself,
        // but only after any running tween has stopped.
        if (_hotSpot == null || _hotSpot.m_nameUI != this)
        {
            if (!m_tweenResetter.m_tween.enabled)
            {
                Release();
            }
        }
        if (m_anchor.m_anchorObj == null)
        {
            return;
        }
        CheckOnScreen();
        m_widget.alpha = _screenAlpha * _visibleAlpha;
        // Alpha below 0.03 is snapped to 0 so a nearly faded label disappears fully.
        if (m_widget.alpha < 0.03f)
        {
            m_widget.alpha = 0.0f;
        }
    }

    public void Visible(bool visible, bool immediate = false)
    {
        Hidden = !visible;
        // When the anchor is off screen the tween is stopped and the label is cut to zero alpha at
        // once.
        if (!CheckOnScreen())
        {
            m_tweenResetter.m_tween.enabled = false;
            m_widget.alpha = 0.0f;
        }
        else if (!immediate)
        {
            ResetAlpha();
        }
        else
        {
            m_tweenResetter.m_playForward = Hidden;
            m_tweenResetter.ResetTween(true);
            m_tweenResetter.m_tween.enabled = false;
        }
    }

    /// <summary>
    /// Returns true only when the anchor projects strictly inside the viewport, and updates
    /// _screenAlpha along the way. In a corner the two edge fades multiply: x 0.05 and y 0.95 give
    /// 0.5 * 0.5 = 0.25.
    /// </summary>
    public bool CheckOnScreen()
    {
        // A missing anchor returns false and leaves _screenAlpha unchanged.
        if (m_anchor == null || m_anchor.m_anchorObj == null)
        {
            return false;
        }
        var screenPoint = T_7240AD8F.s_uiCamera3D.WorldToScreenPoint(m_anchor.m_anchorObj.transform.position);
        // Viewport coordinates run from 0 to 1 across the camera, so the test below is a simple
        // range check.
        var viewportPoint = T_7240AD8F.s_uiCamera3D.ScreenToViewportPoint(screenPoint);
        if ((((0f < viewportPoint.x) && (0f < viewportPoint.y)) && (viewportPoint.x < 1f)) && (viewportPoint.y < 1f))
        {
            var num = T_8F74F848.s_edgeFadeMargin;
            if (viewportPoint.x < num)
            {
                _screenAlpha = Mathf.Lerp(0.0f, 1f, viewportPoint.x / num);
            }
            else if (viewportPoint.x > (1f - num))
            {
                _screenAlpha = Mathf.Lerp(0.0f, 1f, (1f - viewportPoint.x) / num);
            }
            else
            {
                _screenAlpha = 1f;
            }
            if (viewportPoint.y < num)
            {
                _screenAlpha *= Mathf.Lerp(0.0f, 1f, viewportPoint.y / num);
            }
            else if (viewportPoint.y > (1f - num))
            {
                _screenAlpha *= Mathf.Lerp(0.0f, 1f, (1f - viewportPoint.y) / num);
            }
            return true;
        }
        // Outside the viewport the alpha eases toward 0 with a 0.2 second smoothing time. Each
        // call advances the fade one step, and Update calls this every frame.
        _screenAlpha = Mathf.SmoothDamp(_screenAlpha, 0f, ref _fadeVelocity, 0.2f);
        return false;
    }

    public void ClearHotSpot(bool fadeOut = true)
    {
        // Both sides of the link are cleared, so Update sees no hotspot and can release the label.
        if (_hotSpot != null)
        {
            _hotSpot.m_nameUI = null;
            _hotSpot = null;
        }
        m_tweenResetter.m_playForward = false;
        m_tweenResetter.ResetTweenIfChangingEnabled(true);
        // With fadeOut, the one-shot delegate from the last SetHotSpot deactivates the label when
        // the reverse tween finishes.
        if (fadeOut)
        {
            m_tweenResetter.m_tween.onFinished.Add(_releaseDelegate);
        }
        else
        {
            Release();
        }
    }

    public void OnDisable()
    {
        // Only pooled, allocated instances clean up. Clearing the callbacks and the anchor stops a
        // stale release, and makes Update return early until SetHotSpot runs again.
        if (m_allocated && m_pool != null)
        {
            m_tweenResetter.m_tween.onFinished.Clear();
            m_anchor.m_anchorObj = null;
            base.Release();
        }
    }

    /// <summary>
    /// Only deactivates the object; the base Release is reached through OnDisable.
    /// </summary>
    public override void Release()
    {
        gameObject.SetActive(false);
    }
}
