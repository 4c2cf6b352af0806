// Stand-in for NGUI's scroll view (UIScrollView) on a clipping panel (UIPanel): the content (the widgets under the
// scroll view) moves inside the panel's clip region; moving it shifts the panel's clip offset the other way, so the
// region stays put on screen. Reset positions, relative moves, keeping the content within the region, and panning
// (a scroll that runs out over the next frames, telling onMomentumMove and then onStoppedMoving) work as NGUI's do;
// a restriction is applied at once (no spring). Nothing is drawn.
using UnityEngine;

public partial class UIPanel
{
    /// <summary>The clip region (centre x, y, width, height) in the panel's space, its offset included.</summary>
    internal Vector4 finalClipRegion
    {
        get
        {
            Vector2 size = GetViewSize();
            if (clipping == UIDrawCall.Clipping.None) return new Vector4(clipOffset.x, clipOffset.y, size.x, size.y);
            return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, size.x, size.y);
        }
    }

    public float height => GetViewSize().y;

    /// <summary>The clip region's size; without clipping, the screen's in UI units.</summary>
    internal Vector2 GetViewSize()
    {
        if (clipping != UIDrawCall.Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return new Vector2(Screen.width, Screen.height) * UIRoot.GetPixelSizeAdjustment(gameObject);
    }

    /// <summary>How far content spanning min..max must move to lie within the clip region (to cover it when larger).</summary>
    internal Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 cr = finalClipRegion;
        Vector2 minArea = new Vector2(cr.x - cr.z * 0.5f, cr.y - cr.w * 0.5f);
        Vector2 maxArea = new Vector2(cr.x + cr.z * 0.5f, cr.y + cr.w * 0.5f);
        Vector2 offset = Vector2.zero;
        float contentX = max.x - min.x, contentY = max.y - min.y;
        float areaX = maxArea.x - minArea.x, areaY = maxArea.y - minArea.y;
        if (contentX > areaX) { float diff = contentX - areaX; minArea.x -= diff; maxArea.x += diff; }
        if (contentY > areaY) { float diff = contentY - areaY; minArea.y -= diff; maxArea.y += diff; }
        if (min.x < minArea.x) offset.x += minArea.x - min.x;
        if (max.x > maxArea.x) offset.x -= max.x - maxArea.x;
        if (min.y < minArea.y) offset.y += minArea.y - min.y;
        if (max.y > maxArea.y) offset.y -= max.y - maxArea.y;
        return offset;
    }
}

public partial class UIScrollView
{
    public delegate void OnDragNotification();

    /// <summary>Which point of the content ResetPosition lines up with the same point of the clip region.</summary>
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public float scrollWheelFactor = 0.25f;
    /// <summary>How far (in UI units) one unit of scroll still to run moves the content per second.</summary>
    public float momentumAmount = 35f;

    public OnDragNotification onMomentumMove;
    public OnDragNotification onStoppedMoving;

    private float mScroll;
    private bool mMoving;

    public UIPanel panel => GetComponent<UIPanel>();

    /// <summary>The content's bounds in the scroll view's space: every active widget under it.</summary>
    private Bounds bounds
    {
        get
        {
            bool any = false;
            Bounds b = new Bounds(Vector3.zero, Vector3.zero);
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>(false))
            {
                if (!w.enabled || !w.gameObject.activeInHierarchy) continue;
                Vector2 pv = PivotOffset(w.pivot);
                float x0 = -pv.x * w.width, y0 = -pv.y * w.height;
                Vector3[] corners = { new Vector3(x0, y0), new Vector3(x0 + w.width, y0), new Vector3(x0, y0 + w.height), new Vector3(x0 + w.width, y0 + w.height) };
                foreach (Vector3 c in corners)
                {
                    Vector3 p = transform.InverseTransformPoint(w.transform.TransformPoint(c));
                    if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                    else b.Encapsulate(p);
                }
            }
            return b;
        }
    }

    private static Vector2 PivotOffset(UIWidget.Pivot pivot)
    {
        float x = pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Left || pivot == UIWidget.Pivot.BottomLeft ? 0f
            : pivot == UIWidget.Pivot.TopRight || pivot == UIWidget.Pivot.Right || pivot == UIWidget.Pivot.BottomRight ? 1f : 0.5f;
        float y = pivot == UIWidget.Pivot.BottomLeft || pivot == UIWidget.Pivot.Bottom || pivot == UIWidget.Pivot.BottomRight ? 0f
            : pivot == UIWidget.Pivot.TopLeft || pivot == UIWidget.Pivot.Top || pivot == UIWidget.Pivot.TopRight ? 1f : 0.5f;
        return new Vector2(x, y);
    }

    public bool shouldMoveVertically => panel != null && Mathf.RoundToInt(bounds.size.y - panel.height) > 0;

    /// <summary>Content lies above the clip region: scrolling up shows more.</summary>
    public bool shouldMoveUp
    {
        get
        {
            if (panel == null) return false;
            Vector4 cr = panel.finalClipRegion;
            return Mathf.RoundToInt(bounds.max.y - (cr.y + cr.w * 0.5f)) > 0;
        }
    }

    /// <summary>Content lies below the clip region: scrolling down shows more.</summary>
    public bool shouldMoveDown
    {
        get
        {
            if (panel == null) return false;
            Vector4 cr = panel.finalClipRegion;
            return Mathf.RoundToInt((cr.y - cr.w * 0.5f) - bounds.min.y) > 0;
        }
    }

    /// <summary>Lines the content's contentPivot point up with the clip region's (top pivots: content top at the region's top).</summary>
    public void ResetPosition()
    {
        Vector2 pv = PivotOffset(contentPivot);
        SetDragAmount(pv.x, 1f - pv.y);
    }

    /// <summary>Places the content by how far it is dragged along each movable axis, 0..1 (0: left/top edge in view).</summary>
    private void SetDragAmount(float x, float y)
    {
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        if (b.min.x == b.max.x || b.min.y == b.max.y) return;
        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
        float left = b.min.x + hx, right = b.max.x - hx;
        float bottom = b.min.y + hy, top = b.max.y - hy;
        float ox = Mathf.Lerp(left, right, x);
        float oy = Mathf.Lerp(top, bottom, y);
        Vector3 pos = transform.localPosition;
        if (canMoveHorizontally) { pos.x += clip.x - ox; clip.x = ox; }
        if (canMoveVertically) { pos.y += clip.y - oy; clip.y = oy; }
        transform.localPosition = pos;
        p.clipOffset = new Vector2(clip.x - p.baseClipRegion.x, clip.y - p.baseClipRegion.y);
    }

    /// <summary>Moves the content by the amount, the clip region staying where it is on screen.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }

    /// <summary>Moves the content back within the clip region on the given axes; true when it had to move.</summary>
    public bool RestrictWithinBounds(bool instant, bool horizontal = true, bool vertical = true)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector3 constraint = p.CalculateConstrainOffset(b.min, b.max);
        if (!horizontal) constraint.x = 0f;
        if (!vertical) constraint.y = 0f;
        if (constraint.sqrMagnitude > 0.1f)
        {
            MoveRelative(constraint);
            return true;
        }
        return false;
    }

    /// <summary>NGUI's pan message (pad stick): scrolls along the movable axis, horizontal first.</summary>
    public void OnPan(Vector2 delta)
    {
        if (canMoveHorizontally) Scroll(delta.x);
        else if (canMoveVertically) Scroll(delta.y);
    }

    /// <summary>Adds to the scroll still to run; a scroll the other way starts over.</summary>
    private void Scroll(float delta)
    {
        if (!enabled || !gameObject.activeInHierarchy || scrollWheelFactor == 0f) return;
        if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0f;
        mScroll += delta * scrollWheelFactor;
    }

    /// <summary>Runs the scroll out, as NGUI's momentum does: a positive scroll moves the content left or down (towards what lies
    /// right or above); the content is kept within the region.</summary>
    void LateUpdate()
    {
        if (Mathf.Abs(mScroll) > 0.0001f)
        {
            float step = mScroll * momentumAmount * Time.unscaledDeltaTime;
            MoveRelative(canMoveHorizontally ? new Vector3(-step, 0f, 0f) : new Vector3(0f, -step, 0f));
            RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
            int ms = Mathf.RoundToInt(Mathf.Min(Time.unscaledDeltaTime, 1f) * 1000f);
            mScroll *= Mathf.Pow(1f - 0.001f * 20f, ms);
            mMoving = true;
            onMomentumMove?.Invoke();
        }
        else
        {
            mScroll = 0f;
            if (mMoving)
            {
                mMoving = false;
                onStoppedMoving?.Invoke();
            }
        }
    }
}
