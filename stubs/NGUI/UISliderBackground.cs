// Stand-in for NGUI's UISlider, its background press and drag (public in the game's version): outside pad
// control the value goes to where the pointer is along the bar.
using UnityEngine;

public partial class UISlider
{
    /// <summary>A press on the bar sets the value under the pointer; letting go ends the drag.</summary>
    public void OnPressBackground(GameObject go, bool isPressed)
    {
        if (UICamera.currentScheme == UICamera.ControlScheme.Controller) return;
        value = ScreenToValue(UICamera.currentTouch.pos);
        if (!isPressed && onDragFinished != null) onDragFinished();
    }

    /// <summary>A drag on the bar keeps the value under the pointer.</summary>
    public void OnDragBackground(GameObject go, Vector2 delta)
    {
        if (UICamera.currentScheme == UICamera.ControlScheme.Controller) return;
        value = ScreenToValue(UICamera.currentTouch.pos);
    }

    /// <summary>Where a screen x lies between the screen x of the bar's two ends (the filled widget's, as the UI camera sees them), 0..1; the value unchanged without a bar or camera.</summary>
    private float ScreenToValue(Vector2 screenPos)
    {
        UIWidget bar = foregroundWidget;
        Camera cam = UICamera.mainCamera;
        if (bar == null || cam == null) return value;
        float left = -bar.width * ((int)bar.pivot % 3) * 0.5f;
        float a = cam.WorldToScreenPoint(bar.transform.TransformPoint(new Vector3(left, 0f, 0f))).x;
        float b = cam.WorldToScreenPoint(bar.transform.TransformPoint(new Vector3(left + bar.width, 0f, 0f))).x;
        return Mathf.InverseLerp(a, b, screenPos.x);
    }
}
