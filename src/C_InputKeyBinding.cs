using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The devices that trigger one game input: pad buttons or axes, keys and mouse buttons or axes. A list
/// left null is an empty one, so the input manager can walk every list.
/// </summary>
public class C_InputKeyBinding
{
    public eGameInput m_input;
    public List<eJoystickKey> m_joystick;
    public List<KeyCode> m_key;
    public List<eMouseInput> m_mouse;

    public C_InputKeyBinding(List<eJoystickKey> joystick, List<KeyCode> key, List<eMouseInput> mouse)
    {
        m_joystick = joystick ?? new List<eJoystickKey>();
        m_key = key ?? new List<KeyCode>();
        m_mouse = mouse ?? new List<eMouseInput>();
    }
}
