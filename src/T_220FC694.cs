using UnityEngine;

/// <summary>
/// Placing UI widgets from screen positions.
/// </summary>
public static class T_220FC694
{
	/// <summary>
	/// A screen position (pixels from the bottom left) in the local space of t's parent: its offset
	/// from the screen's centre in the UI root's pixels, carried from the root into the parent.
	/// </summary>
	public static Vector2 ScreenToParentPixels(this Vector2 screenPos, Transform t)
	{
		float adjustment = UIRoot.GetPixelSizeAdjustment(t.gameObject);
		Vector3 rootPos = new Vector3((screenPos.x - Screen.width * 0.5f) * adjustment, (screenPos.y - Screen.height * 0.5f) * adjustment, 0f);
		if (t.parent == null)
		{
			return rootPos;
		}
		return t.parent.InverseTransformPoint(t.root.TransformPoint(rootPos));
	}

	/// <summary>
	/// Places t, a UI widget, over target's world position as the main (world) camera sees it; t's z
	/// is kept.
	/// </summary>
	public static void OverlayPosition(Transform t, Transform target)
	{
		Vector3 screen = Camera.main.WorldToScreenPoint(target.position);
		Vector2 local = new Vector2(screen.x, screen.y).ScreenToParentPixels(t);
		t.localPosition = new Vector3(local.x, local.y, t.localPosition.z);
	}
}
