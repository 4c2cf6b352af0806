// Stand-in for Unity's Input and KeyCode: keys, mouse buttons, mouse position and axes are read from a queue
// that the host fills (Input.Press, Input.Click, Input.SetMousePosition, Input.SetAxis). A queued press is down
// for one frame and comes up on the next.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Quote = 39, Comma = 44, Minus = 45,
        Period = 46, Slash = 47, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide = 267, KeypadMinus = 269, KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
        PageUp = 280, PageDown = 281, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5,
        Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9, Joystick1Button10, Joystick1Button11,
        Joystick1Button12, Joystick1Button13,
        Joystick2Button0 = 370, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4, Joystick2Button5,
        Joystick2Button6, Joystick2Button7, Joystick2Button8, Joystick2Button9, Joystick2Button10, Joystick2Button11,
        Joystick2Button12, Joystick2Button13,
    }

    public static partial class Input
    {
        private static readonly Queue<KeyCode> s_queue = new Queue<KeyCode>();
        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        // The axes as each of the last two frames began, so a button (an axis the host sets) can go down or up.
        private static Dictionary<string, float> s_frameAxes = new Dictionary<string, float>();
        private static Dictionary<string, float> s_lastFrameAxes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; private set; }
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static string inputString { get; private set; } = "";
        public static bool anyKey => s_held.Count > 0;
        public static bool anyKeyDown => s_down.Count > 0;
        public static bool mousePresent => true;

        /// <summary>Host side: queue a key (or mouse button, as KeyCode.Mouse0…) to be pressed on the next frame and released on the one after.</summary>
        public static void Press(KeyCode key) { s_queue.Enqueue(key); }
        /// <summary>Host side: queue a click of mouse button 0, 1 or 2.</summary>
        public static void Click(int button) { Press(KeyCode.Mouse0 + button); }
        public static void SetMousePosition(Vector3 position) { mousePosition = position; }
        public static void SetAxis(string axisName, float value) { s_axes[axisName] = value; }

        internal static void BeginFrame()
        {
            s_down.Clear();
            s_up.Clear();
            inputString = "";
            s_lastFrameAxes = s_frameAxes;
            s_frameAxes = new Dictionary<string, float>(s_axes);
            foreach (KeyCode k in s_held) s_up.Add(k);
            s_held.Clear();
            foreach (KeyCode k in s_holding) if (s_up.Remove(k)) s_held.Add(k);
            // One queued press a frame, so that two presses of one key are two downs.
            if (s_queue.Count > 0)
            {
                KeyCode key = s_queue.Dequeue();
                s_up.Remove(key);
                s_held.Add(key);
                s_down.Add(key);
                if (key >= KeyCode.Space && key <= KeyCode.Z) inputString = ((char)key).ToString();
            }
        }

        internal static void Clear()
        {
            s_queue.Clear();
            s_held.Clear();
            s_down.Clear();
            s_up.Clear();
            s_axes.Clear();
            s_frameAxes.Clear();
            s_lastFrameAxes.Clear();
            s_joystickNames.Clear();
            s_holding.Clear();
            mousePosition = Vector3.zero;
        }

        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);
        public static bool GetKey(string name) => TryKey(name, out KeyCode k) && GetKey(k);
        public static bool GetKeyDown(string name) => TryKey(name, out KeyCode k) && GetKeyDown(k);
        public static bool GetKeyUp(string name) => TryKey(name, out KeyCode k) && GetKeyUp(k);
        private static bool TryKey(string name, out KeyCode key) => Enum.TryParse(name.Replace(" ", ""), true, out key);

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        // Buttons and axes are the ones the host sets by name; a button counts as pressed while its value is not 0.
        public static float GetAxis(string axisName) => s_axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0f;
        public static bool GetButtonDown(string buttonName) => FrameValue(s_frameAxes, buttonName) != 0f && FrameValue(s_lastFrameAxes, buttonName) == 0f;
        public static bool GetButtonUp(string buttonName) => FrameValue(s_frameAxes, buttonName) == 0f && FrameValue(s_lastFrameAxes, buttonName) != 0f;
        private static float FrameValue(Dictionary<string, float> axes, string name) => axes.TryGetValue(name, out float v) ? v : 0f;
        public static string[] GetJoystickNames() => s_joystickNames.ToArray();
        public static void ResetInputAxes() { s_axes.Clear(); s_held.Clear(); s_down.Clear(); }
    }
}
