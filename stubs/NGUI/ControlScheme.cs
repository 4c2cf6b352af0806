// Stand-in for the game's version of NGUI's UICamera, its control-scheme side: the pad axes the UI camera watches
// (AddAxis/ClearAllAxes, read as Unity's "JoystickN" axes) and the scheme switch it makes each frame: a pad
// button or a watched axis moved → Controller; a key, a mouse button or a mouse move → Mouse. Setting the
// scheme tells the onSchemeChange listeners (see Events.cs).
using System.Collections.Generic;
using UnityEngine;

public partial class UICamera
{
    private static readonly List<int> s_watchedAxes = new List<int>();
    private static int s_lastCheckedFrame = -1;
    private static Vector3 s_lastMousePosition;

    public static void ClearAllAxes() { s_watchedAxes.Clear(); }

    /// <summary>Watches the pad axis of that number; 0 and below name no axis.</summary>
    public static void AddAxis(int axis)
    {
        if (axis > 0 && !s_watchedAxes.Contains(axis)) s_watchedAxes.Add(axis);
    }

    /// <summary>True while any watched pad axis is off its rest position.</summary>
    public static bool AnyAxisInput()
    {
        foreach (int axis in s_watchedAxes)
            if (Input.GetAxis("Joystick" + axis) != 0f) return true;
        return false;
    }

    private static bool AnyPadButtonDown()
    {
        for (KeyCode k = KeyCode.Joystick1Button0; k <= KeyCode.Joystick2Button13; k++)
            if (Input.GetKeyDown(k)) return true;
        return false;
    }

    /// <summary>The first enabled UI camera of a frame decides the scheme from that frame's input.</summary>
    private void Update()
    {
        if (s_lastCheckedFrame == Time.frameCount) return;
        s_lastCheckedFrame = Time.frameCount;

        bool mouseMoved = Input.mousePosition != s_lastMousePosition;
        s_lastMousePosition = Input.mousePosition;
        if (AnyPadButtonDown() || AnyAxisInput())
            currentScheme = ControlScheme.Controller;
        else if (Input.anyKeyDown || mouseMoved)
            currentScheme = ControlScheme.Mouse;
        SendKeys();
    }
}
