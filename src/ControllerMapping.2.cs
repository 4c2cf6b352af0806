/*
 * Keeps one list of input sources (joypads found by name, then the keyboard) and answers axis and
 * button queries by checking every source in that list. MapControls builds the list and registers
 * each pad's axis numbers with UICamera. UpdateControllers rebuilds it when the joystick name list
 * changes. GetAxis turns each source's axis number into a Unity axis read or a keyboard-binding
 * score, sums them and clamps the total. GetButtonState maps the key to a KeyCode for each source.
 * Create must run before Singleton returns anything other than null.
 */
using UnityEngine;
using System.Collections.Generic;

//a mapping of all controls for multiple controller types
//handles adding inputAxes
//also handles GetAxis override 
public class ControllerMapping : IManagedSingleton
{
    /// <summary>
    /// Stays null until Create runs; OnResetSingleton drops it, so the next Create maps the pads
    /// anew.
    /// </summary>
    private static ControllerMapping s_singleton;
    /// <summary>
    /// Sentinel axis numbers given only to the keyboard entry; GetAxis switches on them to read the
    /// keyboard instead of building a "Joystick" axis name, so they must not equal any pad axis
    /// number set in MapControls (1 to 10).
    /// </summary>
    private const int kKeyboardAxisX = 100;
    private const int kKeyboardAxisY = 200;

    /// <summary>
    /// Set by MapControls to the type of the last recognised pad, then moved by GetAxis and
    /// GetButtonState to whichever source last produced input.
    /// </summary>
    public eControlType m_lastControlType;

    /// <summary>
    /// Names snapshot from the last MapControls; UpdateControllers compares it against the live
    /// list to spot hot-plugging or reordering.
    /// </summary>
    protected string[] m_joystickNames;
    /// <summary>
    /// Pads in joystick-index order, with the keyboard entry always appended last; GetAxis and
    /// GetButtonState walk it in this order.
    /// </summary>
    private List<T_CD06A657> m_controllers = new List<T_CD06A657>();


    public static ControllerMapping Singleton
    {
        get
        {
            return s_singleton;
        }
    }

    /// <summary>
    /// Only the first call builds and maps; later calls keep the existing instance and its mapping
    /// until OnResetSingleton clears it.
    /// </summary>
    public static void Create()
    {
        if (s_singleton == null)
        {
            s_singleton = new ControllerMapping();
            s_singleton.MapControls();
        }
    }

    /// <summary>
    /// Rebuilds the mapping only when the joystick name list differs from the snapshot, in length
    /// or at any index.
    /// </summary>
    public void UpdateControllers()
    {
        string[] joyNames = Input.GetJoystickNames();

        // A length change covers a pad being plugged in or removed, e.g. 1 name before and 2 now.
        if (m_joystickNames.Length != joyNames.Length)
        {
            MapControls();//controller added or removed
            m_joystickNames = joyNames;
        }
        else
        {
            // Same count but a name changed position, so index-based button codes would point at
            // the wrong pad; one remap is enough, hence the break.
            for (int i = 0; i < (m_joystickNames).Length; i++)
            {
                if (!(m_joystickNames)[i].Equals(joyNames[i]))
                {
                    //map controls if controllers out of order
                    MapControls();
                    m_joystickNames = joyNames;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Each call starts from an empty list and an empty UICamera axis set, so pads that vanished
    /// leave no stale axes behind.
    /// </summary>
    public void MapControls()
    {
        m_controllers.Clear();

        //clear all axes
        UICamera.ClearAllAxes();

        //get controller names
        var joyNames = Input.GetJoystickNames();
        m_joystickNames = joyNames;

        // figure out controller type int
        for (int i = 0; i < joyNames.Length; i++)
        {
            // Matching is a case-sensitive substring test; a name that fits neither branch gets no
            // entry, but its index i is still skipped, so later pads keep their true joystick
            // number.
            if(joyNames[i].Contains("XBOX 360") || joyNames[i].Contains("XBOX One") || joyNames[i].Contains("Xbox One"))
            {
                T_CD06A657 info = new T_CD06A657();
                info.m_joystickNum = i;
                info.m_controlType = eControlType.kXbox360;

                m_lastControlType = eControlType.kXbox360;
                
                // Index 0 gets Joystick1 key codes and every other index gets Joystick2 codes.
                if (i == 0)
                {
                    info.m_start = KeyCode.Joystick1Button7;
                    info.m_select = KeyCode.Joystick1Button6;
                    info.m_l1 = KeyCode.Joystick1Button4;
                    info.m_r1 = KeyCode.Joystick1Button5;
                    info.m_l3 = KeyCode.Joystick1Button8;
                    info.m_r3 = KeyCode.Joystick1Button9;
                    info.m_action1 = KeyCode.Joystick1Button2;
                    info.m_action2 = KeyCode.Joystick1Button3;
                    info.m_action3 = KeyCode.Joystick1Button1;
                    info.m_action4 = KeyCode.Joystick1Button0;
                }
                else
                {
                    info.m_start = KeyCode.Joystick2Button7;
                    info.m_select = KeyCode.Joystick2Button6;
                    info.m_l1 = KeyCode.Joystick2Button4;
                    info.m_r1 = KeyCode.Joystick2Button5;
                    info.m_l3 = KeyCode.Joystick2Button8;
                    info.m_r3 = KeyCode.Joystick2Button9;
                    info.m_action1 = KeyCode.Joystick2Button2;
                    info.m_action2 = KeyCode.Joystick2Button3;
                    info.m_action3 = KeyCode.Joystick2Button1;
                    info.m_action4 = KeyCode.Joystick2Button0;
                }

                // These numbers become Unity axis names in GetAxis, e.g. right stick X 4 is read
                // as "Joystick4", or "Joystick4_1" for joystick number 1.
                info.m_leftStickX = 1;
                info.m_leftStickY = 2;
                info.m_rightStickX = 4;
                info.m_rightStickY = 5;
                info.m_l2Axis = 9;
                info.m_r2Axis = 10;
                info.m_dpadX = 6;
                info.m_dpadY = 7;
                
                m_controllers.Add(info);

                // Registers this pad's axes only after it is in the list, matching the entries
                // GetAxis will later read.
                AddAxes(info);
            }
            else if (joyNames[i].Contains("Wireless"))
            {
                T_CD06A657 info = new T_CD06A657();
                info.m_joystickNum = i;
                info.m_controlType = eControlType.kPS4;

                m_lastControlType = eControlType.kPS4;


                // Unlike the Xbox branch, this also sets L2/R2 button codes, which GetAxisNum uses
                // to gate the trigger axes, plus a platform button code.
                if (i == 0)
                {
                    info.m_start = KeyCode.Joystick1Button9;
                    info.m_select = KeyCode.Joystick1Button13;
                    info.m_l1 = KeyCode.Joystick1Button4;
                    info.m_r1 = KeyCode.Joystick1Button5;
                    info.m_r2 = KeyCode.Joystick1Button7;
                    info.m_l2 = KeyCode.Joystick1Button6;
                    info.m_l3 = KeyCode.Joystick1Button10;
                    info.m_r3 = KeyCode.Joystick1Button11;
                    info.m_action1 = KeyCode.Joystick1Button0;
                    info.m_action2 = KeyCode.Joystick1Button3;
                    info.m_action3 = KeyCode.Joystick1Button2;
                    info.m_action4 = KeyCode.Joystick1Button1;
                    info.m_platformBtn = KeyCode.Joystick1Button12;

                }
                else
                {
                    info.m_start = KeyCode.Joystick2Button9;
                    info.m_select = KeyCode.Joystick2Button13;
                    info.m_l1 = KeyCode.Joystick2Button4;
                    info.m_r1 = KeyCode.Joystick2Button5;
                    info.m_r2 = KeyCode.Joystick2Button7;
                    info.m_l2 = KeyCode.Joystick2Button6;
                    info.m_l3 = KeyCode.Joystick2Button10;
                    info.m_r3 = KeyCode.Joystick2Button11;
                    info.m_action1 = KeyCode.Joystick2Button0;
                    info.m_action2 = KeyCode.Joystick2Button3;
                    info.m_action3 = KeyCode.Joystick2Button2;
                    info.m_action4 = KeyCode.Joystick2Button1;
                    info.m_platformBtn = KeyCode.Joystick2Button12;

                }

                // This pad type uses a different axis layout from the Xbox branch, e.g. right
                // stick Y is 6 here instead of 5.
                info.m_leftStickX = 1;
                info.m_leftStickY = 2;
                info.m_rightStickX = 3;
                info.m_rightStickY = 6;
                info.m_l2Axis = 4;
                info.m_r2Axis = 5;
                info.m_dpadX = 7;
                info.m_dpadY = 8;

                m_controllers.Add(info);

                AddAxes(info);
            }
        }   

        //add KEYBOARD
        T_CD06A657 info2 = new T_CD06A657();

        info2.m_controlType = eControlType.kPC;
        info2.m_leftStickX = kKeyboardAxisX;
        info2.m_leftStickY = kKeyboardAxisY;

        m_controllers.Add(info2);
    }

    /// <summary>
    /// Hands all eight axis numbers of one controller to UICamera.
    /// </summary>
    public void AddAxes(T_CD06A657 controller)
    {
        UICamera.AddAxis(controller.m_leftStickX);
        UICamera.AddAxis(controller.m_leftStickY);
        UICamera.AddAxis(controller.m_rightStickX);
        UICamera.AddAxis(controller.m_rightStickY);
        UICamera.AddAxis(controller.m_l2Axis);
        UICamera.AddAxis(controller.m_r2Axis);
        UICamera.AddAxis(controller.m_dpadX);
        UICamera.AddAxis(controller.m_dpadY);
    }

    /// <summary>
    /// Sums one axis across all sources, e.g. a pad's left stick X at 0.6 plus a held keyboard
    /// right key at 1.0 gives 1.6, clamped to 1.0.
    /// </summary>
    public float GetAxis(eJoystickKey key)
    {
        float total = 0.0f;
        
        for (int i = 0; i < m_controllers.Count; i++)
        {
            int axisNum = GetAxisNum(m_controllers[i], key);
            // GetAxisNum returns -1 for keys with no axis or a gated trigger; this test also skips
            // any axis number of 0.
            if (axisNum > 0)
            {
                float value = 0.0f;

                switch (axisNum)
                {
                    // Reads the "Keyboard1" axis only under the Controller scheme; otherwise value
                    // stays 0 and the binding fallback below decides.
                    case kKeyboardAxisX: //keyboard, x axis
                        if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
                            value += Input.GetAxis("Keyboard1");

                        // Scores each bound key: pressed this frame +0.5, held +1.0, released this
                        // frame +0.5, negated for the minus binding; e.g. one plus key held and
                        // one minus key just pressed gives 1.0 - 0.5 = 0.5.
                        if (value == 0.0f && T_7642E9D5.s_instance != null)
                        {
                            T_9005A419 minusBinding = T_A6E913D1.Instance.m_inputManager.GetKeyBinding(eGameInput.kMovementXNegative);
                            T_9005A419 plusBinding = T_A6E913D1.Instance.m_inputManager.GetKeyBinding(eGameInput.kMovementXPositive);

                            for (int j = 0; j < plusBinding.m_key.Count; j++)
                            {
                                if (T_7642E9D5.s_instance.GetKeyDown(plusBinding.m_key[j]))
                                    value += 0.5f;
                                else if (T_7642E9D5.s_instance.GetKey(plusBinding.m_key[j]))
                                    value += 1.0f;
                                else if (T_7642E9D5.s_instance.GetKeyUp(plusBinding.m_key[j]))
                                    value += 0.5f;
                            }

                            for (int j = 0; j < minusBinding.m_key.Count; j++)
                            {
                                if (T_7642E9D5.s_instance.GetKeyDown(minusBinding.m_key[j]))
                                    value += -0.5f;
                                else if (T_7642E9D5.s_instance.GetKey(minusBinding.m_key[j]))
                                    value += -1.0f;
                                else if (T_7642E9D5.s_instance.GetKeyUp(minusBinding.m_key[j]))
                                    value += -0.5f;
                            }
                        }
                        break;

                    // Same scoring as the X case, but read from the "Keyboard2" axis and the Y
                    // movement bindings.
                    case kKeyboardAxisY: //keyboard, y axis
                        if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
                            value += Input.GetAxis("Keyboard2");

                        if (value == 0.0f && T_7642E9D5.s_instance != null)
                        {
                            T_9005A419 plusBinding = T_A6E913D1.Instance.m_inputManager.GetKeyBinding(eGameInput.kMovementYPositive);
                            T_9005A419 minusBinding = T_A6E913D1.Instance.m_inputManager.GetKeyBinding(eGameInput.kMovementYNegative);

                            for (int j = 0; j < plusBinding.m_key.Count; j++)
                            {
                                if (T_7642E9D5.s_instance.GetKeyDown(plusBinding.m_key[j]))
                                    value += 0.5f;
                                else if (T_7642E9D5.s_instance.GetKey(plusBinding.m_key[j]))
                                    value += 1.0f;
                                else if (T_7642E9D5.s_instance.GetKeyUp(plusBinding.m_key[j]))
                                    value += 0.5f;
                            }

                            for (int j = 0; j < minusBinding.m_key.Count; j++)
                            {
                                if (T_7642E9D5.s_instance.GetKeyDown(minusBinding.m_key[j]))
                                    value += -0.5f;
                                else if (T_7642E9D5.s_instance.GetKey(minusBinding.m_key[j]))
                                    value += -1.0f;
                                else if (T_7642E9D5.s_instance.GetKeyUp(minusBinding.m_key[j]))
                                    value += -0.5f;
                            }
                        }
                        break;
                    // Pad axes are read only under the Controller scheme, so under any other
                    // scheme a pad contributes 0 and is skipped below.
                    default: //controller
                        if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
                        {
                            string axisName = "Joystick" + axisNum;
                            // Joystick number 1 reads the "_1"-suffixed axis names; other joystick
                            // numbers use the bare name.
                            if (m_controllers[i].m_joystickNum == 1)
                            {
                                if (m_controllers[i].m_controlType == eControlType.kPS4 || m_controllers[i].m_controlType == eControlType.kXbox360)
                                    axisName += "_1";
                            }
                            value += Input.GetAxis(axisName);
                        }
                        break;
                }

                // Zero values are skipped entirely, so they neither change m_lastControlType nor
                // pass through the PS4 adjustments.
                if (value != 0.0f)
                {
                    // Only control types ordered after kPC update m_lastControlType here.
                    if (m_controllers[i].m_controlType > eControlType.kPC)
                        m_lastControlType = m_controllers[i].m_controlType;

                    // For this pad type R2 is flipped, e.g. an axis read of 0.25 becomes 0.75, and
                    // right stick Y is negated, so it matches the other sources' sign.
                    if (m_controllers[i].m_controlType == eControlType.kPS4)
                    {
                        if (key == eJoystickKey.kR2)
                            value = 1.0f - value;
                        else if (key == eJoystickKey.kRightStickY)
                            value *= -1;
                    }
                 
                    total += value;
                }
            }
        }
        // Clamping comes after summing, so several sources or several bound keys can never push
        // the result outside -1 to 1.
        return Mathf.Clamp(total, -1.0f, 1.0f);
    }

    /// <summary>
    /// Returns the axis number that GetAxis reads for a key, or -1 when the key has no axis for
    /// that controller.
    /// </summary>
    public int GetAxisNum(T_CD06A657 controller, eJoystickKey key)
    {
        switch (key)
        {
            case eJoystickKey.kLeftStickX:
                return controller.m_leftStickX;
            case eJoystickKey.kLeftStickY:
                return controller.m_leftStickY;
            case eJoystickKey.kRightStickX:
                return controller.m_rightStickX;
            case eJoystickKey.kRightStickY:
                return controller.m_rightStickY;
            case eJoystickKey.kL2:
                // For this pad type the trigger axis is read only while the matching L2/R2 button
                // is down; otherwise -1 makes GetAxis skip it.
                if (controller.m_controlType == eControlType.kPS4 && !Input.GetKey(controller.m_l2))
                    return -1;
                return controller.m_l2Axis;
            case eJoystickKey.kR2:
                if (controller.m_controlType == eControlType.kPS4 && !Input.GetKey(controller.m_r2))
                    return -1;
                return controller.m_r2Axis;
            // Both directions share one axis number, so the caller tells left from right, or up
            // from down, by the sign of GetAxis.
            case eJoystickKey.kDPadLeft:
            case eJoystickKey.kDPadRight:
                return controller.m_dpadX;
            case eJoystickKey.kDPadUp:
            case eJoystickKey.kDPadDown:
                return controller.m_dpadY;
            default:
                return -1;
        }
    }

    /// <summary>
    /// Checks every source in list order, and the last one with any state overwrites earlier ones,
    /// e.g. pad held then keyboard just pressed gives kDown; with no activity it returns kNone.
    /// </summary>
    public eInputState GetButtonState(eJoystickKey key)
    {
        eInputState state = eInputState.kNone;

        for(int i = 0; i < m_controllers.Count; i++)
        {
            KeyCode keyCode = GetKeyCode(m_controllers[i], key);

            if (Input.GetKeyDown(keyCode))
            {
                state = eInputState.kDown;
                m_lastControlType = m_controllers[i].m_controlType;
            }
            else if (Input.GetKey(keyCode))
            {
                state = eInputState.kHeld;
                m_lastControlType = m_controllers[i].m_controlType;
            }
            else if (Input.GetKeyUp(keyCode))
            {
                state = eInputState.kUp;
                m_lastControlType = m_controllers[i].m_controlType;
            }
        }

        return state;
    }

    /// <summary>
    /// Unmapped keys return KeyCode.None, so GetButtonState asks Unity about KeyCode.None for them.
    /// </summary>
    public KeyCode GetKeyCode(T_CD06A657 controller, eJoystickKey key)
    {
        switch(key)
        {
            case eJoystickKey.kStart:
                return controller.m_start;
            case eJoystickKey.kSelect:
                return controller.m_select;
            case eJoystickKey.kDPadUp:
                return controller.m_dPadUp;
            case eJoystickKey.kDPadRight:
                return controller.m_dPadRight;
            case eJoystickKey.kDPadDown:
                return controller.m_dPadDown;
            case eJoystickKey.kDPadLeft:
                return controller.m_dPadLeft;
            case eJoystickKey.kL1:
                return controller.m_l1;
            case eJoystickKey.kL2:
                return controller.m_l2;
            case eJoystickKey.kL3:
                return controller.m_l3;
            case eJoystickKey.kR1:
                return controller.m_r1;
            case eJoystickKey.kR2:
                return controller.m_r2;
            case eJoystickKey.kR3:
                return controller.m_r3;
            case eJoystickKey.kAction1:
                return controller.m_action1;
            case eJoystickKey.kAction2:
                return controller.m_action2;
            case eJoystickKey.kAction3:
                return controller.m_action3;
            case eJoystickKey.kAction4:
                return controller.m_action4;
            case eJoystickKey.kPlatform:
                return controller.m_platformBtn;
            default:
                return KeyCode.None;
        }
    }

    /// <summary>
    /// Releases the controller list before dropping the static reference, so the next Create builds
    /// and maps a fresh instance.
    /// </summary>
    public void OnResetSingleton()
    {
        Destroy();
        s_singleton = null;
    }

    /// <summary>
    /// After this, m_controllers is null, so the instance must not be queried or remapped again.
    /// </summary>
    public void Destroy()
    {
        m_controllers.Clear();
        m_controllers = null;
    }
}
