[UnityEngine.AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnClick : UnityEngine.MonoBehaviour
{
    void OnClick()
    {
        T_84A19CB7 mCenteredObject = T_5B6CE053.FindInParents<T_84A19CB7>(gameObject);
        T_A8C03557 mDrag = T_5B6CE053.FindInParents<T_A8C03557>(gameObject);
        // A T_84A19CB7 found in a parent takes precedence; when it is disabled the click does
        // nothing and the spring fallback is skipped.
        if (mCenteredObject != null)
        {
            if (mCenteredObject.enabled)
                mCenteredObject.CenterOn(transform);
        }
        else if (mDrag != null && mDrag.clipping != UIDrawCall.Clipping.None)
        {
            T_6BB4587 panel = mDrag.GetComponent<T_6BB4587>();
            // Negating the item's offset within the dragged transform gives the position that puts
            // the item at that transform's origin.
            UnityEngine.Vector3 constraint = -mDrag.cachedTransform.InverseTransformPoint(transform.position);

            // Axes the panel cannot scroll keep their current position.
            if (!panel.canMoveHorizontally) constraint.x = mDrag.cachedTransform.localPosition.x;
            if (!panel.canMoveVertically) constraint.y = mDrag.cachedTransform.localPosition.y;

            T_F5BD26AC.Begin(mDrag.cachedGameObject, constraint, 6f);
        }
    }
}
