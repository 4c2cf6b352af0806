/*
 * Tracks keyboard state fed in from outside through KeyPressed, KeyReleased and the clear methods,
 * keeping three 256-bit arrays indexed by a key index. KeyCodeToInt maps Unity KeyCode values onto
 * that index, and the KeyCode overloads OR the tracked state with Unity's Input, so a key counts
 * if either source reports it. A single shared instance is created lazily: the s_instance getter
 * calls the constructor, which stores itself as the instance. GetKeyUp consumes its flag when
 * read, while the pressed and held flags stay set until a release or a clear.
 */
using UnityEngine;
using System.Collections;

public class TKeyboard
{
    // Static singleton property
    public static TKeyboard s_instance { get { if (_s_instance == null) { new TKeyboard(); } return _s_instance; } set { _s_instance = value; } }

    // Member variables
    private static TKeyboard _s_instance;
    /// <summary>
    /// Set by KeyPressed and cleared only by KeyReleased or a clear.
    /// </summary>
    private BitArray _m_keysHeldDown = new BitArray(c_keyArrayLength);
    /// <summary>
    /// Set only when a key goes from not held to held; nothing in this class clears it per frame,
    /// so it stays true until release or a clear.
    /// </summary>
    private BitArray _m_keysPressedLastFrame = new BitArray(c_keyArrayLength);
    /// <summary>
    /// Set by KeyReleased, cleared by the next KeyPressed or by reading it through GetKeyUp.
    /// </summary>
    private BitArray _m_keysReleased = new BitArray(c_keyArrayLength);

    // CONST
    public static int c_keyArrayLength = 256; // 0x00 - 0xFF

    // constants for certain keys
    private static int left_alt = 0xA4;
    private static int right_alt = 0xA5;
    private static int left_control = 0xA2;
    private static int right_control = 0xA3;
    private static int left_shift = 0xA0;
    private static int right_shift = 0xA1;
    private static int back_quote = 0xC0;
    private static int f1 = 0x70;

    /// <summary>
    /// Only the first instance becomes the shared one; later instances never replace it and keep
    /// their own separate key state.
    /// </summary>
    public TKeyboard()
    {
        if (_s_instance == null)
        {
            s_instance = this;
        }
    }

    // Call this when a key (not modifier) is down (e.g. in Update)
    public void KeyPressed(int keyCode)
    {
        // A key already held does not set the down flag again, so reporting the same key every
        // frame counts as one press. keyCode must be 0 to 255: there is no range check here, and
        // BitArray throws for any other index.
        if (!_m_keysHeldDown[keyCode])
        {
            _m_keysPressedLastFrame[keyCode] = true;
        }
        _m_keysHeldDown[keyCode] = true;
        _m_keysReleased[keyCode] = false;
    }

    // Call this when a key is released (any keys, not just modifiers)
    public void KeyReleased(int keyCode)
    {
        _m_keysHeldDown[keyCode] = false;
        _m_keysPressedLastFrame[keyCode] = false;
        _m_keysReleased[keyCode] = true;
    }

    // Call this to clear all keys (e.g. when window lost focus)
    public void ClearKeys()
    {
        _m_keysHeldDown.SetAll(false);
        _m_keysPressedLastFrame.SetAll(false);
        _m_keysReleased.SetAll(false);
    }

    // Call this to clear all keys except for those specified in the array
    public void ClearKeysExcept(BitArray ba)
    {
        // BitArray.And changes the array in place and returns it, and throws if ba is not 256 bits
        // long. With the mask from GetModifierOnArray, only the alt, control and shift bits
        // survive.
        _m_keysHeldDown = _m_keysHeldDown.And(ba);
        _m_keysPressedLastFrame = _m_keysPressedLastFrame.And(ba);
        _m_keysReleased = _m_keysReleased.And(ba);
    }

    // Call this to get the state of the key - down
    public bool GetKeyDown(int keyCode)
    {
        // The bound matches c_keyArrayLength, and the -1 that KeyCodeToInt returns for unmapped
        // keys lands here and gives false.
        if (keyCode < 0 || keyCode >= 256)
        {
            return false;
        }
        bool value = _m_keysPressedLastFrame[keyCode];
        return value;
    }
    public bool GetKeyDown(KeyCode keyCode)
    {
        // For a KeyCode with no mapping, the tracked lookup gives false, so only Unity's Input
        // decides.
        return GetKeyDown(KeyCodeToInt(keyCode)) || Input.GetKeyDown(keyCode);
    }

    // Call this to get the state of the key (held down?)
    public bool GetKey(int keyCode)
    {
        if (keyCode < 0 || keyCode >= 256)
        {
            return false;
        }
        return _m_keysHeldDown[keyCode];
    }
    public bool GetKey(KeyCode keyCode)
    {
        return GetKey(KeyCodeToInt(keyCode)) || Input.GetKey(keyCode);
    }

    // Call this to get the state of the key - up
    public bool GetKeyUp(int keyCode)
    {
        if (keyCode < 0 || keyCode >= 256)
        {
            return false;
        }
        bool value = _m_keysReleased[keyCode];
        // Reading consumes the release, so a second call returns false until the key is released
        // again.
        _m_keysReleased[keyCode] = false;
        return value;
    }
    public bool GetKeyUp(KeyCode keyCode)
    {
        return GetKeyUp(KeyCodeToInt(keyCode)) || Input.GetKeyUp(keyCode);
    }

    // "Special case" key checks - get modifier keys as an array, and check alt, ctrl, shift keys
    public static BitArray GetModifierOnArray()
    {
        BitArray modifierOn = new BitArray(c_keyArrayLength);
        modifierOn.SetAll(false);
        modifierOn.Set(left_alt, true);
        modifierOn.Set(right_alt, true);
        modifierOn.Set(left_control, true);
        modifierOn.Set(right_control, true);
        modifierOn.Set(left_shift, true);
        modifierOn.Set(right_shift, true);
        return modifierOn;
    }

    public bool AltPressed()
    {
        // Either side key counts, whether it comes from the tracked state or from Unity's Input.
        return GetKey(left_alt) || GetKey(right_alt) || Input.GetKey(KeyCode.RightAlt) || Input.GetKey(KeyCode.LeftAlt);
    }
    public bool CtrlPressed()
    {
        return GetKey(left_control) || GetKey(right_control) || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl);
    }
    public bool ShiftPressed()
    {
        return GetKey(left_shift) || GetKey(right_shift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift);
    }

    // Convert Unity's KeyCode into an index (re-map modifier keys)
    public int KeyCodeToInt(KeyCode kc)
    {
        // Letters map to their uppercase character codes, e.g. KeyCode.A gives 65. F-keys map by
        // their offset from F1, e.g. F3 gives f1 + 2, which relies on F1 to F12 being consecutive
        // in KeyCode.
        switch (kc)
        {
            case KeyCode.A:
                return (int)('A');
            case KeyCode.B:
                return (int)('B');
            case KeyCode.C:
                return (int)('C');
            case KeyCode.D:
                return (int)('D');
            case KeyCode.E:
                return (int)('E');
            case KeyCode.F:
                return (int)('F');
            case KeyCode.G:
                return (int)('G');
            case KeyCode.H:
                return (int)('H');
            case KeyCode.I:
                return (int)('I');
            case KeyCode.J:
                return (int)('J');
            case KeyCode.K:
                return (int)('K');
            case KeyCode.L:
                return (int)('L');
            case KeyCode.M:
                return (int)('M');
            case KeyCode.N:
                return (int)('N');
            case KeyCode.O:
                return (int)('O');
            case KeyCode.P:
                return (int)('P');
            case KeyCode.Q:
                return (int)('Q');
            case KeyCode.R:
                return (int)('R');
            case KeyCode.S:
                return (int)('S');
            case KeyCode.T:
                return (int)('T');
            case KeyCode.U:
                return (int)('U');
            case KeyCode.V:
                return (int)('V');
            case KeyCode.W:
                return (int)('W');
            case KeyCode.X:
                return (int)('X');
            case KeyCode.Y:
                return (int)('Y');
            case KeyCode.Z:
                return (int)('Z');
            case KeyCode.LeftAlt:
                return left_alt;
            case KeyCode.RightAlt:
                return right_alt;
            case KeyCode.LeftShift:
                return left_shift;
            case KeyCode.RightShift:
                return right_shift;
            case KeyCode.LeftControl:
                return left_control;
            case KeyCode.RightControl:
                return right_control;
            case KeyCode.BackQuote:
                return back_quote;
            case KeyCode.F1:
            case KeyCode.F2:
            case KeyCode.F3:
            case KeyCode.F4:
            case KeyCode.F5:
            case KeyCode.F6:
            case KeyCode.F7:
            case KeyCode.F8:
            case KeyCode.F9:
            case KeyCode.F10:
            case KeyCode.F11:
            case KeyCode.F12:
                return f1 + ((int)kc - (int)KeyCode.F1);
            default:
                // Every lookup by -1 returns false through the range checks in the int getters.
                return -1; // invalid/unknown key
        }
    }
}
