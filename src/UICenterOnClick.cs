[UnityEngine.AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnClick : UnityEngine.MonoBehaviour
{
    void OnClick()
    {
        UICenterOnChild mCenteredObject = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        UIPanel mDrag = NGUITools.FindInParents<UIPanel>(gameObject);
        // A UICenterOnChild found in a parent takes precedence; when it is disabled the click does
        // nothing and the spring fallback is skipped.
        if (mCenteredObject != null)
        {
            if (mCenteredObject.enabled)
                mCenteredObject.CenterOn(transform);
        }
        else if (mDrag != null && mDrag.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView panel = mDrag.GetComponent<UIScrollView>();
            // Negating the item's offset within the dragged transform gives the position that puts
            // the item at that transform's origin.
            UnityEngine.Vector3 constraint = -mDrag.cachedTransform.InverseTransformPoint(transform.position);

            // Axes the panel cannot scroll keep their current position.
            if (!panel.canMoveHorizontally) constraint.x = mDrag.cachedTransform.localPosition.x;
            if (!panel.canMoveVertically) constraint.y = mDrag.cachedTransform.localPosition.y;

            SpringPanel.Begin(mDrag.cachedGameObject, constraint, 6f);
        }
    }
}
