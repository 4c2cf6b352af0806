// Stand-in for NGUI's UICamera, its touch side: the pointer and pad "touches" (MouseOrTouch) the camera sends
// its events for, and its raycast into the UI. Nothing is laid out on a screen in the stand-in (a raycast
// hits nothing, as in the physics stand-in), so the raycast finds no collider under any point.
using UnityEngine;

public partial class UICamera
{
    /// <summary>One pointer or the pad: where it is and the object it is on.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public GameObject current;
    }

    private static readonly MouseOrTouch s_mouse = new MouseOrTouch();

    /// <summary>The pad's touch: the object the controller is on.</summary>
    public static MouseOrTouch controller = new MouseOrTouch();

    /// <summary>The hit of the last Raycast.</summary>
    public static RaycastHit lastHit;

    /// <summary>The touch an event comes from: the mouse, at the pointer's position now.</summary>
    public static MouseOrTouch currentTouch
    {
        get
        {
            s_mouse.pos = Input.mousePosition;
            return s_mouse;
        }
    }

    /// <summary>Looks for the UI collider under the screen point: none is ever there, so the last hit is emptied and the answer is false.</summary>
    public static bool Raycast(Vector3 inPos)
    {
        lastHit = default;
        return false;
    }
}
