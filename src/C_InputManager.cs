/*
 * Maps game actions to states and axis values. Sources are Unity keyboard and mouse input, an
 * XInput wrapper for gamepads, and fallback sources from C_MouseDriverPublisher and
 * C_KeyEventGenerator. The constructor fills a dictionary of default bindings keyed by eGameInput
 * and then initialises the gamepad wrapper. A query by eGameInput looks up its binding.
 * GetInputState then checks the binding's joystick, mouse and keyboard lists in that order, and
 * GetAxis sums the stick and mouse motion. m_blockInput short-circuits every query, and
 * m_testingPlatform overrides the reported platform and scheme; Shutdown nulls the dictionary, so
 * it must be the last call made.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  Class that manages input for the game.
/// </summary>
public class C_InputManager
{
    /// <summary>
    /// Only Debug_CyclePlatform in this class assigns it; any value other than kUnknown overrides
    /// the detected device in CurrentScheme and GetControlType.
    /// </summary>
    private eControlType m_testingPlatform;                 // Current platform (For testing UI)
    /// <summary>
    /// While true, every state query returns kNone and every axis query returns 0, whatever the
    /// hardware reports.
    /// </summary>
    private bool m_blockInput = false;                // Set to true to block all game input
    /// <summary>
    /// Starts at (-1,-1,-1), a position Unity never reports, so the first GetMousePosition call
    /// always treats the current position as changed and caches it.
    /// </summary>
    public Vector3 m_lastMousePosition = new Vector3(-1, -1, -1);
    /// <summary>
    /// Keyed by the int value of eGameInput; each stored binding also carries the same eGameInput
    /// in its m_input field.
    /// </summary>
    public Dictionary<int, C_InputKeyBinding> m_keyBindings = new Dictionary<int, C_InputKeyBinding>();

    /// <summary>
    /// Bindings are built before the gamepad wrapper is initialised; RestoreDefaults reads
    /// C_DebugManager.Instance, so that instance must be reachable when this object is constructed.
    /// </summary>
    public C_InputManager()  
    {
        // The debug bindings are included or left out according to IsAllowDebugOptions at this
        // moment; changing that option later has no effect until RestoreDefaults runs again.
        LoadKeyBindings();
        InitInputAndPlatform();
    }

    // Accessors ----------------------------------------------------------------------

    public bool InputBlocked
    {
        get { return m_blockInput; }
    }

    /// <summary>
    /// A testing platform forces the scheme: desktop platforms give Mouse and console platforms
    /// give Controller. Otherwise the provider's live scheme passes through.
    /// </summary>
    public UI_ControlSchemeProvider.ControlScheme CurrentScheme
    {
        get
        {
            switch(m_testingPlatform)
            {
                case eControlType.kPC:
                case eControlType.kMac:
                case eControlType.kLinux:
                    return UI_ControlSchemeProvider.ControlScheme.Mouse;

                case eControlType.kPS4:
                case eControlType.kXboxOne:
                case eControlType.kPS3:
                case eControlType.kXbox360:
                    return UI_ControlSchemeProvider.ControlScheme.Controller;

                default:
                    // Reached for kUnknown and any platform not listed, so with no override the
                    // scheme is whatever UI_ControlSchemeProvider currently holds.
                    return UI_ControlSchemeProvider.currentScheme;
            }
        }
    }


    // Init/Shutdown operations ----------------------------------------------------------
    protected void InitInputAndPlatform()
    {
        // Runs from the constructor, before any query that reads C_XInput_Wrapper.Singleton.
        C_XInput_Wrapper.Create();
    }

    // Return current gamepad when a controller is active; otherwise return PC
    public eControlType GetControlType()
    {
        // A debug override wins over the detected device, so after cycling to kPS4 this returns
        // kPS4 even with a keyboard in use.
        if (m_testingPlatform != eControlType.kUnknown)
        {
            return m_testingPlatform;
        }

        if (UI_ControlSchemeProvider.currentScheme == UI_ControlSchemeProvider.ControlScheme.Controller)
        {
            // With the controller scheme active, the wrapper's last seen pad type is reported
            // rather than a fixed value.
            return C_XInput_Wrapper.Singleton.m_lastControlType;
        }
        return eControlType.kPC;
    }

    #region Input handling

    // Get raw input state --------------------------------------------------------------
    public eInputState GetInputState(C_InputKeyBinding from, 
        bool chkXInput = true, bool chkMouse = true, bool chkKeyboard = true)
    {
        // Checked here as well as in the per-device helpers, so a blocked manager skips the device
        // loops entirely.
        if (m_blockInput)
        {
            return eInputState.kNone;
        }

        // Devices are checked gamepad first, then mouse, then keyboard, and the first non-kNone
        // state wins. For example, a held stick direction reports kHeld even if a bound key went
        // down in the same frame.
        if (chkXInput)
        {
            for (int i = 0; i < from.m_joystick.Count; ++i)
            {
                eInputState state = C_XInput_Wrapper.Singleton.GetButtonState(from.m_joystick[i]);
                if (state != eInputState.kNone)
                {
                    return state;
                }
            }
        }

        if (chkMouse)
        {
            for (int i = 0; i < from.m_mouse.Count; ++i)
            {
                eInputState state = GetMouseInputState(from.m_mouse[i]);
                if (state != eInputState.kNone)
                {
                    return state;
                }
            }
        }

        if (chkKeyboard)
        {
            for (int i = 0; i < from.m_key.Count; ++i)
            {
                eInputState state = GetKeyInputState(from.m_key[i]);
                if (state != eInputState.kNone)
                {
                    return state;
                }
            }
        }
        return eInputState.kNone;
    }

    /// <summary>
    /// Resolves one mouse input from Unity's buttons first and the mouse driver second. Position
    /// inputs (kPositionX/Y) fall through both button checks and end as kNone.
    /// </summary>
    private eInputState GetMouseInputState(eMouseInput from)
    {
        if (m_blockInput)
        {
            return eInputState.kNone;
        }

        // Stays -1 for inputs that are not buttons, which skips the Unity check below.
        int mouseButton = -1;

        // Unity numbers mouse buttons 0 left, 1 right and 2 middle, so middle and right are
        // deliberately not in enum order.
        switch (from)
        {
            case eMouseInput.kLeftButton:
                mouseButton = 0;
                break;
            case eMouseInput.kMiddleButton:
                mouseButton = 2;
                break;
            case eMouseInput.kRightButton:
                mouseButton = 1;
                break;
        }
        if (mouseButton >= 0)
        {
            // Down must be tested before Held because Unity's GetMouseButton is also true on the
            // press frame. Up is reachable because GetMouseButton is false on the release frame.
            if (Input.GetMouseButtonDown(mouseButton))
            {
                return eInputState.kDown;
            }
            else if (Input.GetMouseButton(mouseButton))
            {
                return eInputState.kHeld;
            }
            else if (Input.GetMouseButtonUp(mouseButton))
            {
                return eInputState.kUp;
            }
        }
        // The driver is only consulted when Unity reported nothing for this button. It can yield
        // kDown or kHeld but never kUp.
        if (C_MouseDriverPublisher.Instance != null)
        {
            // kNumMouseButtons stays as the value for position inputs and is then passed to the
            // driver queries.
            eMouseButton button = eMouseButton.kNumMouseButtons;
            switch (from)
            {
                case eMouseInput.kLeftButton:
                    button = eMouseButton.kLeft;
                    break;
                case eMouseInput.kMiddleButton:
                    button = eMouseButton.kMiddle;
                    break;
                case eMouseInput.kRightButton:
                    button = eMouseButton.kRight;
                    break;
            }

            if (C_MouseDriverPublisher.IsMouseButtonDown(button))
            {
                return eInputState.kDown;
            }
            if (C_MouseDriverPublisher.IsMouseButtonHeld(button))
            {
                return eInputState.kHeld;
            }
        }
        return eInputState.kNone;
    }

    /// <summary>
    /// Same order as the mouse check: Unity's Down, then Held, then Up. The key event generator is
    /// the fallback when Unity reports none of them.
    /// </summary>
    private eInputState GetKeyInputState(KeyCode from)
    {
        if (m_blockInput)
        {
            return eInputState.kNone;
        }

        // GetKey is true on the press frame too, so GetKeyDown has to come first or a fresh press
        // would read as kHeld.
        if (Input.GetKeyDown(from))
        {
            return eInputState.kDown;
        }
        else if (Input.GetKey(from))
        {
            return eInputState.kHeld;
        }
        else if (Input.GetKeyUp(from))
        {
            return eInputState.kUp;
        }

        // Sometimes, with touch input from the PS4 touch pad, the key down/held and key up callbacks get fired at
        // the same time. In this case, neither of the above scenarios will trigger.
        if (C_KeyEventGenerator.s_instance != null)
        {
            if (C_KeyEventGenerator.s_instance.GetKeyDown(from))
            {
                return eInputState.kDown;
            }
            else if (C_KeyEventGenerator.s_instance.GetKey(from))
            {
                return eInputState.kHeld;
            }
            else if (C_KeyEventGenerator.s_instance.GetKeyUp(from))
            {
                return eInputState.kUp;
            }
        }

        return eInputState.kNone;
    }

    /// <summary>
    /// Returns Unity's pointer position unless it is unchanged and exactly zero. In that case the
    /// mouse driver's position is returned instead, when a driver exists.
    /// </summary>
    public Vector3 GetMousePosition()
    {
        // Any movement, including the first call against the (-1,-1,-1) sentinel, refreshes the
        // cache and returns Unity's value below.
        if (m_lastMousePosition != Input.mousePosition)
        {
            m_lastMousePosition = Input.mousePosition;
        }
        else if (Input.mousePosition == Vector3.zero && C_MouseDriverPublisher.Instance != null)
        {
            // Reached only when Unity's position equals the cached one and is zero. For example,
            // two calls in a row both reading (0,0,0) take this path on the second call.
            if (m_lastMousePosition != (Vector3)C_MouseDriverPublisher.Instance.GetMousePosition())
            {
                m_lastMousePosition = (Vector3)C_MouseDriverPublisher.Instance.GetMousePosition();
            }
            // The driver's 2D position is widened to a Vector3 with z = 0.
            return (Vector3)C_MouseDriverPublisher.Instance.GetMousePosition();
        }

        // Also reached when the position is unchanged and non-zero, or zero with no driver
        // present.
        return Input.mousePosition;
    }

    /// <summary>
    /// Sums every bound stick axis, then adds Unity's mouse deltas for position inputs. If the
    /// running total is still zero, it takes the mouse driver's delta scaled by 0.1 instead.
    /// </summary>
    public float GetAxis(C_InputKeyBinding from)
    {
        if (m_blockInput)
        {
            return 0.0f;
        }
        float axis = 0.0f;
        // Stick values are added, not averaged, so a binding with two sticks can exceed the range
        // of one.
        for (int i = 0; i < from.m_joystick.Count; ++i)
        {
            // kNone entries are skipped so they never reach the wrapper.
            if (from.m_joystick[i] != eJoystickKey.kNone)
            {
                axis += C_XInput_Wrapper.Singleton.GetAxis(from.m_joystick[i]);
            }
        }
        for (int i = 0; i < from.m_mouse.Count; ++i)
        {
            switch (from.m_mouse[i])
            {
                case eMouseInput.kPositionX:
                    // Unity's built-in "Mouse X" axis: this frame's horizontal mouse movement,
                    // scaled by the input settings.
                    float mouseX = Input.GetAxis("Mouse X");
                    if (mouseX != 0.0f)
                    {
                        axis += mouseX;
                    }

                    // The total so far includes the stick sum, so any stick deflection suppresses
                    // the driver fallback. For example, stick 0 and Mouse X 0 with a driver delta
                    // x of 5 gives 0.5, but stick 0.3 keeps 0.3.
                    if (axis == 0.0f && C_MouseDriverPublisher.Instance != null)
                    {
                        // Assigns rather than adds; since the total was zero, the two give the
                        // same result here.
                        axis = C_MouseDriverPublisher.GetMouseDeltas().x*0.1f;
                    }
                    break;
                case eMouseInput.kPositionY:
                    float mouseY = Input.GetAxis("Mouse Y");
                    if (mouseY != 0.0f)
                    {
                        axis += mouseY;
                    }
                    if (axis == 0.0f && C_MouseDriverPublisher.Instance != null)
                    {
                        // Same fallback as the X case, using the driver's vertical delta.
                        axis = C_MouseDriverPublisher.GetMouseDeltas().y*0.1f;
                    }
                    break;
            }
        }
        return axis;
    }


    /// <summary>
    /// Steps the testing override through kUnknown → kPC → kPS4 → kXboxOne → kPC. Mac and Linux
    /// step to kPS4, PS3 to kXboxOne and Xbox360 to kPC, so once kUnknown is left it is never
    /// restored here.
    /// </summary>
    public void Debug_CyclePlatform()
    {
        switch (m_testingPlatform)
        {
            case eControlType.kUnknown:
                m_testingPlatform = eControlType.kPC;
                break;
            case eControlType.kPC:
            case eControlType.kMac:
            case eControlType.kLinux:
                m_testingPlatform = eControlType.kPS4;
                break;
            case eControlType.kPS4:
            case eControlType.kPS3:
                m_testingPlatform = eControlType.kXboxOne;
                break;
            case eControlType.kXboxOne:
            case eControlType.kXbox360:
                m_testingPlatform = eControlType.kPC;
                break;
            // Any other platform value is left unchanged, though the scheme-change event below
            // still fires.
            default:
                break;
        }

        // Listeners are told the scheme may have changed, because CurrentScheme now reports the
        // new override.
        if (UI_ControlSchemeProvider.onSchemeChange != null)
        {
            UI_ControlSchemeProvider.onSchemeChange();
        }
    }


    #endregion Input handling

    #region Blocking Input

    public void BlockInput(bool block)
    {
        // Blocking also disables the UI camera, so input and UI drawing are switched together;
        // s_uiCamera must exist whenever this is called.
        m_blockInput = block;
        // Disable drawing UIs
        C_MenuCamera.s_uiCamera.enabled = !block;
    }

    #endregion Blocking Input

    #region Key Bindings
    /// <summary>
    /// Just rebuilds the defaults, so any binding replaced through SetNewKeyBinding is discarded.
    /// </summary>
    public void LoadKeyBindings()
    {
        RestoreDefaults();
    }

    /// <summary>
    /// Rebuilds the whole table from fixed defaults. The debug-only actions are added only when the
    /// debug manager allows debug options.
    /// </summary>
    public void RestoreDefaults()
    {
        // Dictionary.Add throws on a key that is already present, so the table must be emptied
        // before it is refilled.
        m_keyBindings.Clear();
        // Each binding is built from three lists: gamepad inputs, keyboard keys and mouse inputs,
        // with null where a device has no input.
        m_keyBindings
            .Add((int)eGameInput.kMovementXPositive,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickX }, new List<KeyCode>() { KeyCode.D }, null) { m_input = eGameInput.kMovementXPositive });
        m_keyBindings
            .Add((int)eGameInput.kMovementYPositive,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickY }, new List<KeyCode>() { KeyCode.W }, null) { m_input = eGameInput.kMovementYPositive });
        // The positive and negative X entries use the same stick axis, so GetAxis gives the same
        // value for either. Only the keyboard key (D or A) tells them apart.
        m_keyBindings
            .Add((int)eGameInput.kMovementXNegative,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickX }, new List<KeyCode>() { KeyCode.A }, null) { m_input = eGameInput.kMovementXNegative });
        m_keyBindings
            .Add((int)eGameInput.kMovementYNegative,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickY }, new List<KeyCode>() { KeyCode.S }, null) { m_input = eGameInput.kMovementYNegative });
        m_keyBindings
            .Add((int)eGameInput.kCameraXMouse,
            new C_InputKeyBinding(null, null, new List<eMouseInput>() { eMouseInput.kPositionX }) { m_input = eGameInput.kCameraXMouse });
        m_keyBindings
            .Add((int)eGameInput.kCameraYMouse,
            new C_InputKeyBinding(null, null, new List<eMouseInput>() { eMouseInput.kPositionY }) { m_input = eGameInput.kCameraYMouse });
        m_keyBindings
            .Add((int)eGameInput.kCameraXJoy,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kRightStickX }, null, null) { m_input = eGameInput.kCameraXJoy });
        m_keyBindings
            .Add((int)eGameInput.kCameraYJoy,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kRightStickY }, null, null) { m_input = eGameInput.kCameraYJoy });
        m_keyBindings
            .Add((int)eGameInput.kInteractX,
            new C_InputKeyBinding(null, null, new List<eMouseInput>() { eMouseInput.kPositionX }) { m_input = eGameInput.kInteractX });
        m_keyBindings
            .Add((int)eGameInput.kInteractY,
            new C_InputKeyBinding(null, null, new List<eMouseInput>() { eMouseInput.kPositionY }) { m_input = eGameInput.kInteractY });

        // Mouse buttons appear in two ways: as KeyCode.MouseN in the key list, read by
        // GetKeyInputState, or as eMouseInput in the mouse list, read by GetMouseInputState.
        m_keyBindings
            .Add((int)eGameInput.kCheckObjective,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kL2 }, new List<KeyCode>() { KeyCode.Mouse1 }, null) { m_input = eGameInput.kCheckObjective });
        m_keyBindings
            .Add((int)eGameInput.kJog,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kR2 }, new List<KeyCode>() { KeyCode.LeftShift }, null) { m_input = eGameInput.kJog });
        m_keyBindings
            .Add((int)eGameInput.kSkipCutscene,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kR1 }, new List<KeyCode>() { KeyCode.Space, KeyCode.Keypad0 }, null) { m_input = eGameInput.kSkipCutscene });
        m_keyBindings
            .Add((int)eGameInput.kOpenPause,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kStart }, new List<KeyCode>() { KeyCode.Escape }, null) { m_input = eGameInput.kOpenPause });
        m_keyBindings
            .Add((int)eGameInput.kOpenJournal,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kSelect }, new List<KeyCode>() { KeyCode.Tab, KeyCode.End }, null) { m_input = eGameInput.kOpenJournal });
        m_keyBindings
            .Add((int)eGameInput.kInteract,
            new C_InputKeyBinding(null, new List<KeyCode>() { KeyCode.C }, new List<eMouseInput>() { eMouseInput.kLeftButton }) { m_input = eGameInput.kInteract });
        // An empty key list, where other entries pass null, so this binding has no keyboard input
        // either way.
        m_keyBindings
            .Add((int)eGameInput.kResetCamera,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kR3 }, new List<KeyCode>(), new List<eMouseInput>() { eMouseInput.kMiddleButton }) { m_input = eGameInput.kResetCamera });
        
        // W, A, S and D are shared between movement, these action inputs and menu navigation. Each
        // action is queried on its own, so one key press registers for all of them.
        m_keyBindings
            .Add((int)eGameInput.kActionUp,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction2 }, new List<KeyCode>() { KeyCode.W }, null) { m_input = eGameInput.kActionUp });
        m_keyBindings
            .Add((int)eGameInput.kActionRight,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction3 }, new List<KeyCode>() { KeyCode.D }, null) { m_input = eGameInput.kActionRight });
        m_keyBindings
            .Add((int)eGameInput.kActionDown,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction4 }, new List<KeyCode>() { KeyCode.S }, null) { m_input = eGameInput.kActionDown });
        m_keyBindings
            .Add((int)eGameInput.kActionLeft,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction1 }, new List<KeyCode>() { KeyCode.A }, null) { m_input = eGameInput.kActionLeft });

        // Menu navigation also lists a stick axis. Through GetInputState that goes to the
        // wrapper's GetButtonState; through GetAxis it is summed as an analogue value.
        m_keyBindings
            .Add((int)eGameInput.kMenuNavigateUp,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickY, eJoystickKey.kDPadUp }, new List<KeyCode>() { KeyCode.UpArrow, KeyCode.W }, null) { m_input = eGameInput.kMenuNavigateUp });
        m_keyBindings
            .Add((int)eGameInput.kMenuNavigateDown,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickY, eJoystickKey.kDPadDown }, new List<KeyCode>() { KeyCode.DownArrow, KeyCode.S }, null) { m_input = eGameInput.kMenuNavigateDown });
        m_keyBindings
            .Add((int)eGameInput.kMenuNavigateRight,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickX, eJoystickKey.kDPadRight }, new List<KeyCode>() { KeyCode.RightArrow, KeyCode.D }, null) { m_input = eGameInput.kMenuNavigateRight });
        m_keyBindings
            .Add((int)eGameInput.kMenuNavigateLeft,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickX, eJoystickKey.kDPadLeft }, new List<KeyCode>() { KeyCode.LeftArrow, KeyCode.A }, null) { m_input = eGameInput.kMenuNavigateLeft });

        // Stick axis plus one D-pad direction, with no keyboard or mouse input.
        m_keyBindings
            .Add((int)eGameInput.kMenuNavigateX,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickX, eJoystickKey.kDPadLeft }, null, null) { m_input = eGameInput.kMenuNavigateX });
        m_keyBindings
            .Add((int)eGameInput.kMenuNavigateY,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kLeftStickY, eJoystickKey.kDPadUp }, null, null) { m_input = eGameInput.kMenuNavigateY });
        
        m_keyBindings
            .Add((int)eGameInput.kMenuSelect,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction4 }, new List<KeyCode>() { KeyCode.Return, KeyCode.KeypadEnter }, null) { m_input = eGameInput.kMenuSelect });
        // Back can come from keys Escape, Backspace or Mouse3, or from the right mouse button
        // through the mouse list.
        m_keyBindings
            .Add((int)eGameInput.kMenuBack,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction3 }, new List<KeyCode>() { KeyCode.Escape, KeyCode.Backspace, KeyCode.Mouse3 }, new List<eMouseInput>() { eMouseInput.kRightButton }) { m_input = eGameInput.kMenuBack });
        m_keyBindings
            .Add((int)eGameInput.kReadPoster,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction4 }, new List<KeyCode>() { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.Space }, null) { m_input = eGameInput.kReadPoster });
        m_keyBindings
            .Add((int)eGameInput.kMenuTabLeft,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kL1 }, new List<KeyCode>() { KeyCode.Keypad7 }, null) { m_input = eGameInput.kMenuTabLeft });
        m_keyBindings
            .Add((int)eGameInput.kMenuTabRight,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kR1 }, new List<KeyCode>() { KeyCode.Keypad4 }, null) { m_input = eGameInput.kMenuTabRight });
        m_keyBindings
            .Add((int)eGameInput.kMenuClicked,
            new C_InputKeyBinding(null, new List<KeyCode>() { KeyCode.Mouse0 }, new List<eMouseInput>() { eMouseInput.kLeftButton}) { m_input = eGameInput.kMenuClicked });
        m_keyBindings
            .Add((int)eGameInput.kBTTutorialContinue,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction4 }, new List<KeyCode>() { KeyCode.Space }, null) { m_input = eGameInput.kBTTutorialContinue });
        m_keyBindings
            .Add((int)eGameInput.kZenMomentBack,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction3 }, new List<KeyCode>() { KeyCode.Space }, null) { m_input = eGameInput.kZenMomentBack });

        m_keyBindings
            .Add((int)eGameInput.kZenAxisTriggers,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kDPadLeft, eJoystickKey.kDPadRight,
            eJoystickKey.kDPadUp, eJoystickKey.kDPadDown, eJoystickKey.kL2, eJoystickKey.kR2, eJoystickKey.kLeftStickX, eJoystickKey.kLeftStickY,
            eJoystickKey.kRightStickX, eJoystickKey.kRightStickY }, null, new List<eMouseInput>() { eMouseInput.kPositionX, eMouseInput.kPositionY }) { m_input = eGameInput.kZenAxisTriggers });
        m_keyBindings
            .Add((int)eGameInput.kInteractToLeave,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction4 }, null, new List<eMouseInput>() { eMouseInput.kLeftButton }) { m_input = eGameInput.kInteractToLeave });
        m_keyBindings
            .Add((int)eGameInput.kRefreshChoices,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction2 }, new List<KeyCode>() { KeyCode.Keypad3 }, null) { m_input = eGameInput.kRefreshChoices });
        m_keyBindings
            .Add((int)eGameInput.kSwapMajorMinor,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction1 }, new List<KeyCode>() { KeyCode.LeftArrow, KeyCode.RightArrow }, null) { m_input = eGameInput.kSwapMajorMinor });
        m_keyBindings
            .Add((int)eGameInput.kEpisodeTrailer,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction2 }, null, null) { m_input = eGameInput.kEpisodeTrailer });
        m_keyBindings
            .Add((int)eGameInput.kEpisodeChoices,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction1 }, null, null) { m_input = eGameInput.kEpisodeChoices });
        m_keyBindings
            .Add((int)eGameInput.kStartZenPlaylist,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kStart }, null, null) { m_input = eGameInput.kStartZenPlaylist });
        m_keyBindings
            .Add((int)eGameInput.kSkipVideo,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction3 }, new List<KeyCode>() { KeyCode.Space }, null) { m_input = eGameInput.kSkipVideo });
        m_keyBindings
            .Add((int)eGameInput.kDeleteSave,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction2 }, new List<KeyCode>() { KeyCode.Delete, KeyCode.X }, null) { m_input = eGameInput.kDeleteSave });
        m_keyBindings
            .Add((int)eGameInput.kApplySettings,
            new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kAction2 }, null, null) { m_input = eGameInput.kApplySettings });

        // Without debug options these keys are absent, so queries for them return kNone or 0
        // rather than failing.
        if (C_DebugManager.Instance.IsAllowDebugOptions())
        {
            m_keyBindings
                .Add((int)eGameInput.kDebugDisplay,
                new C_InputKeyBinding(null, new List<KeyCode>() { KeyCode.BackQuote }, null) { m_input = eGameInput.kDebugDisplay });
            m_keyBindings
                .Add((int)eGameInput.kSTDebugDisplay,
                new C_InputKeyBinding(null, new List<KeyCode>() { KeyCode.Y }, null) { m_input = eGameInput.kSTDebugDisplay });
            m_keyBindings
                .Add((int)eGameInput.kCameraControlLock,
                new C_InputKeyBinding(null, null, new List<eMouseInput>() { eMouseInput.kRightButton }) { m_input = eGameInput.kCameraControlLock });

            m_keyBindings
                .Add((int)eGameInput.kSTResetUI,
                new C_InputKeyBinding(null, new List<KeyCode>() { KeyCode.F5 }, null) { m_input = eGameInput.kSTResetUI });
            m_keyBindings
                .Add((int)eGameInput.kToggleFPSDisplay,
                new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kL3 }, new List<KeyCode>() { KeyCode.F6 }, null) { m_input = eGameInput.kToggleFPSDisplay });
            m_keyBindings
                .Add((int)eGameInput.kToggleOcclusionCulling,
                new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kR3 }, new List<KeyCode>() { KeyCode.F7 }, null) { m_input = eGameInput.kToggleOcclusionCulling });
            m_keyBindings
                .Add((int)eGameInput.kCyclePlatform,
                new C_InputKeyBinding(null, new List<KeyCode>() { KeyCode.P }, null) { m_input = eGameInput.kCyclePlatform });
            m_keyBindings
                .Add((int)eGameInput.kToggleUI1,
                new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kL2 }, new List<KeyCode>() { KeyCode.Delete }, null) { m_input = eGameInput.kToggleUI1 });
            m_keyBindings
                .Add((int)eGameInput.kToggleUI2,
                new C_InputKeyBinding(new List<eJoystickKey>() { eJoystickKey.kR2 }, new List<KeyCode>() { KeyCode.Delete }, null) { m_input = eGameInput.kToggleUI2 });
        }
    }

    public void SaveKeyBindings()
    {
    }

    /// <summary>
    /// Looks up the action's binding and defers to the binding overload, passing the same device
    /// flags through.
    /// </summary>
    public eInputState GetInputState(eGameInput from, bool chkXInput = true, bool chkMouse = true, bool chkKeyboard = true)
    {
        if (m_blockInput)
        {
            return eInputState.kNone;
        }

        // kAny ignores the bindings and the device flags and uses Unity's any-key state. It
        // reports kDown or kHeld only, never kUp.
        if (from == eGameInput.kAny)
        {
            if (Input.anyKeyDown)
            {
                return eInputState.kDown;
            }
            else if (Input.anyKey)
            {
                return eInputState.kHeld;
            }
        }
        else if (m_keyBindings.ContainsKey((int)from))
        {
            // The ContainsKey check above keeps this indexer from throwing for actions with no
            // binding.
            C_InputKeyBinding binding = m_keyBindings[(int)from];
            return GetInputState(binding, chkXInput, chkMouse, chkKeyboard);
        }
        // Also returned for kAny when nothing is pressed.
        return eInputState.kNone;
    }

    /// <summary>
    /// Unbound actions give 0. A blocked manager also gives 0, via the binding overload.
    /// </summary>
    public float GetAxis(eGameInput from)
    {
        float axis = 0.0f;
        if (m_keyBindings.ContainsKey((int)from))
        {
            axis = GetAxis(m_keyBindings[(int)from]);
            axis *= 1.0f;
        }
        return axis;
    }

    /// <summary>
    /// Each component is read separately from its own action, for example movement X, movement Y
    /// and a third action for Z.
    /// </summary>
    public Vector3 GetAxisVector3(eGameInput inputX, eGameInput inputY, eGameInput inputZ)
    {
        return new Vector3(GetAxis(inputX), GetAxis(inputY), GetAxis(inputZ));
    }

    /// <summary>
    /// Adds a per-state bonus on top of the analogue value. For example, stick 0.4 with D held and
    /// the default heldValue of 1 gives 1.4; with neither, the result is 0.
    /// </summary>
    public float GetAxisAndKeyValue
        (eGameInput from, float downValue = 1.0f, float heldValue = 1.0f, float upValue = 1.0f)
    {
        // The axis is read first and the button state second; both honour m_blockInput, so a
        // blocked manager returns 0.
        float axisValue = GetAxis(from);

        // Uses all three devices by default; no kNone case is needed because the sum stays as the
        // axis value.
        eInputState inputState = GetInputState(from);
        switch (inputState)
        {
            case eInputState.kDown:
                axisValue += downValue;
                break;
            case eInputState.kHeld:
                axisValue += heldValue;
                break;
            case eInputState.kUp:
                axisValue += upValue;
                break;
        }
        return axisValue;
    }

    /// <summary>
    /// Any non-zero axis, negative ones included, reads as kHeld. So stick or mouse motion never
    /// produces kDown or kUp; only buttons can.
    /// </summary>
    public eInputState GetAxisAndKeyState(eGameInput from)
    {
        float axisValue = GetAxis(from);
        // An exact comparison, so even a tiny nonzero stick value counts as held.
        if(axisValue!=0.0f)
        {
            return eInputState.kHeld;
        }

        return GetInputState(from);
    }

    /// <summary>
    /// Only replaces an action that is already bound; a binding for an action missing from the
    /// table is silently ignored.
    /// </summary>
    public void SetNewKeyBinding(eGameInput eKey, C_InputKeyBinding kb)
    {
        if (m_keyBindings.ContainsKey((int)eKey))
        {
            m_keyBindings[(int)eKey]=null;
            m_keyBindings[(int)eKey] = kb;
        }
    }

    /// <summary>
    /// Returns the stored binding object itself, or null when the action has no binding.
    /// </summary>
    public C_InputKeyBinding GetKeyBinding(eGameInput inputKey)
    {
        C_InputKeyBinding inKeyBinding = null;
        if (m_keyBindings.ContainsKey((int)inputKey))
        {
            // After the ContainsKey check this always finds the key; the null initial value covers
            // the absent case.
            m_keyBindings.TryGetValue((int)inputKey, out inKeyBinding);
        }
        return inKeyBinding;
    }

    /// <summary>
    /// Must be the final call. Once the dictionary is nulled, any lookup, RestoreDefaults or
    /// GetKeyBinding throws a NullReferenceException.
    /// </summary>
    public void Shutdown()
    {
        // Runs before the table is cleared, so it can still see the current bindings.
        SaveKeyBindings();
        m_keyBindings.Clear();
        m_keyBindings = null;
    }

    #endregion Key Bindings
}
