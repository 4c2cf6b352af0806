// Stand-in for Unity's cameras, colliders and GUI events: a Camera keeps its view settings (rect, field of view,
// depth, aspect from the screen), colliders keep their shape and enabled state (nothing is hit), and Event is
// the current GUI event, which the host never raises.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float fieldOfView = 60f;
        public float depth;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;

        /// <summary>Width over height of the camera's part of the screen.</summary>
        public float aspect => Screen.height == 0 || rect.height == 0f ? 1f : Screen.width * rect.width / (Screen.height * rect.height);
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset = Vector2.zero;
    }

    public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout, Used }

    public class Event
    {
        public static Event current { get; set; }
        public EventType type;
        public EventType rawType;
        public KeyCode keyCode;
        public char character;
    }
}
