/*
 * Lets a settings screen rebind a game input to a keyboard key or mouse button, with one component
 * per bound action. Clicking a button runs OnClick, which pauses its ConfirmationButton group and
 * sets m_isKeybinding. Update then calls Binding each frame, which polls every KeyCode and, when
 * exactly one went down, binds it through TryBindKey or swaps keys with the enabled button that
 * already holds it. TryBindKey filters the key by a set chosen from the inspector default key,
 * writes it into the input manager's KeyBinding, redraws the sprite or text label and persists it
 * with SaveBinding. The static lists s_AllKeys (filled in Awake) and s_OpenKeys (enabled buttons)
 * are shared by every instance for lookups and for the bulk Refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeyButton : MonoBehaviour
{
    /// <summary>
    /// Every input in this list receives the same key when a binding is made, each through its own
    /// BindKey call.
    /// </summary>
    public List<eGameInput> m_gameInput;                            //Game inputs associated with this key
    /// <summary>
    /// Set by OnClick and cleared once a key is bound or refused; while it is true, Update drives
    /// Binding and IsKeybinding reports true.
    /// </summary>
    public bool m_isKeybinding;                                     //This is the identifier if it is currently rebinding the keybinding button
    /// <summary>
    /// Written only while GameManager.Instance exists, and then equal to the first entry of the
    /// binding's key list; UpdateSprite and the invalid-key path display this value.
    /// </summary>
    public KeyCode m_boundKey;                                      //This is the key that is currently bound
    /// <summary>
    /// Besides being the reset target, this value chooses the allowed-key set in IsKeyAllowed and
    /// the persisted slot in LoadKeyBinding and SaveBinding.
    /// </summary>
    [SerializeField] KeyCode m_defaultKey;                          //This is initial key value that did not retrieved key binding of PersistentData. Initial value need to be set in inspector.
    public ConfirmationButton m_buttons;                            //Button group whose input is paused while rebinding
    /// <summary>
    /// Replaced by the input manager's binding on each bind and by the stored binding in
    /// LoadKeyBinding; it stays null until one of these runs, and the static lookups read it from
    /// every registered button.
    /// </summary>
    KeyBinding m_keyBinding;                                        //This is where Input Key information that is currently rebinding
    UIComponent_Sprite m_sprite;                                    //UIComponent_Sprite object on a child which is a member of the current KeyButton
    /// <summary>
    /// When true, the hint sprite is tried first and text is used only when no sprite name exists
    /// for the bound key.
    /// </summary>
    public bool m_useSprite;                                        //This is to try to use KeyButtonHints

    /// <summary>
    /// ResizeSprite sets the sprite to this height after locking its aspect ratio to height.
    /// </summary>
    private static int s_spriteHeight = 42;                         //height of the key hint sprite
    public static List<KeyButton> s_AllKeys = new List<KeyButton>();//Every KeyButton registered in Awake
    /// <summary>
    /// Buttons that are currently enabled, added in OnEnable and removed in OnDisable; Binding
    /// searches only this list for a swap partner, while IsBound searches s_AllKeys.
    /// </summary>
    public static List<KeyButton> s_OpenKeys = new List<KeyButton>();
    /// <summary>
    /// Reused buffer, cleared before and after each scan so keys from an earlier frame never count.
    /// </summary>
    List<KeyCode> m_pressedKeys = new List<KeyCode>();              //Keys pressed in the current frame while rebinding

    public KeyCode defaultKey { get { return m_defaultKey; } }

    /// <summary>
    /// True while any registered button is waiting for a key, so other code can tell that a rebind
    /// is under way.
    /// </summary>
    public static bool IsKeybinding()
    {
        for (int i = 0; i < s_AllKeys.Count; ++i)
        {
            if (s_AllKeys[i].m_isKeybinding)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks at each registered button whose binding carries this input and reports true when any
    /// entry of its key list, not only the first, equals that button's own default key; returns
    /// false when no button carries the input.
    /// </summary>
    public static bool IsDefaultBinding(eGameInput input)
    {
        for (int i = 0; i < s_AllKeys.Count; ++i)
        {
            if (s_AllKeys[i].m_keyBinding.m_input == input)
            {
                KeyBinding binding = s_AllKeys[i].m_keyBinding;
                for (int j = 0; j < binding.m_key.Count; ++j)
                {
                    if (binding.m_key[j] == s_AllKeys[i].m_defaultKey)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reloads every registered button from stored data through LoadKeyBinding, which also redraws
    /// and re-saves each one.
    /// </summary>
    public static void Refresh()
    {
        for (int i = 0; i < s_AllKeys.Count; i++)
        {
            s_AllKeys[i].LoadKeyBinding();
        }
    }

    /// <summary>
    /// Check to see if the value that is keyCode is currently bounded as key
    /// </summary>
    public static bool IsBound(KeyCode key)
    {
        //If currently bound key, return true
        if (GameManager.Instance != null)
        {
            // With no GameManager instance the answer is false. Every entry of every registered
            // button's key list is checked, so a partner key added by BuildKeyList counts as bound
            // too: if 50 is bound, 258 is reported as bound.
            for (int i = 0; i < s_AllKeys.Count; ++i)
            {
                KeyBinding binding = s_AllKeys[i].m_keyBinding;
                for (int j = 0; j < binding.m_key.Count; ++j)
                {
                    if (binding.m_key[j] == key)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the index in s_OpenKeys of the first enabled button whose key list holds the key, or
    /// -1 when none does.
    /// </summary>
    private int FindOpenKeyIndex(KeyCode key)
    {
        for (int i = 0; i < s_OpenKeys.Count; ++i)
        {
            if (s_OpenKeys[i].m_keyBinding.m_key.Contains(key))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns false and leaves the binding untouched when IsKeyAllowed refuses the key; in that
    /// case it shows the invalid-key popup, redraws the previously bound key and ends rebinding so
    /// the button group accepts input again.
    /// </summary>
    private bool TryBindKey(KeyCode key)
    {
        //filter out any keys that are not allowed
        //if the result value was TRUE, the following rebinding process will proceed
        if (!IsKeyAllowed(key))
        {
            SuperTouchDetector.Singleton.EnableLocalizedPopup(string.Empty, "SETTINGS_CODE_BINDKEY_INVALIDKEY", "GLOBAL_CODE_OKAY", string.Empty, null, null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
            //if it's not keyButtonHints, set keycode string to SetText()
            if (m_useSprite)
            {
                // OnClick replaced the label with a placeholder and hid the sprite, so the
                // previous key is shown again, with text as the fallback when no hint sprite
                // exists.
                if (!UpdateSprite())
                {
                    SetText(GetKeyDisplayName(m_boundKey));
                }
            }
            else
            {
                SetText(GetKeyDisplayName(m_boundKey));
            }
            // Rebinding must be ended here because BindKey, which otherwise does this, is not
            // reached on a refused key.
            m_isKeybinding = false;
            m_buttons.UpdateAcceptingInput(true);
            return false;
        }

        // An accepted key goes to every input of this button; BindKey also ends rebinding and
        // saves.
        BindKey(m_gameInput, key);
        return true;
    }

    /// <summary>
    /// Binds each input in turn, then redraws once. UpdateSprite reads m_boundKey, which the
    /// per-input calls set to key beforehand when GameManager.Instance exists; after the loop
    /// m_keyBinding holds the last input's binding.
    /// </summary>
    private void BindKey(List<eGameInput> inputs, KeyCode key)
    {
        for (int i = 0; i < inputs.Count; ++i)
        {
            BindKey(inputs[i], key);
        }
        if (m_useSprite)
        {
            if (!UpdateSprite())
            {
                SetText(GetKeyDisplayName(key));
            }
        }
        else
        {
            SetText(GetKeyDisplayName(key));
        }
    }

    /// <summary>
    /// Fetches the input's KeyBinding from the input manager and replaces its keys with the list
    /// from BuildKeyList. Without a GameManager instance nothing is written, yet rebinding still
    /// ends and SaveBinding still runs with the current m_keyBinding.
    /// </summary>
    private void BindKey(eGameInput input, KeyCode key)
    {
        if (GameManager.Instance != null)
        {
            m_boundKey = key;
            List<KeyCode> keys = BuildKeyList((int)m_boundKey);
            m_keyBinding = GameManager.Instance.m_inputManager.GetKeyBinding(input);
            m_keyBinding.m_key = keys;
            // Any mouse entries previously on the binding are dropped, so the new key replaces
            // them.
            m_keyBinding.m_mouse = new List<eMouseInput>();
            m_keyBinding.m_input = input;
        }
        m_buttons.UpdateAcceptingInput(true);
        m_isKeybinding = false;
        // Runs once per input, so a button with several inputs saves several times.
        SaveBinding();
    }

    /// <summary>
    /// Builds the key list of a binding, adding the matching main or keypad key.
    /// </summary>
    private List<KeyCode> BuildKeyList(int keyCode)
    {
        // The chosen key always comes first, which LoadKeyBinding relies on when it restores
        // m_key[0]. Codes 48–57 and 256–265 are paired one to one with an offset of 208, and four
        // named keys are paired with their keypad forms in both directions, so both keys of a pair
        // trigger the same input.
        List<KeyCode> keys = new List<KeyCode>();
        keys.Add((KeyCode)keyCode);
        if (keyCode >= 48 && keyCode <= 57)
        {
            // Example: 50 gives 265 - (57 - 50) = 258.
            int keypadKey = 265 - (57 - keyCode);
            keys.Add((KeyCode)keypadKey);
        }
        else if (keyCode >= 256 && keyCode <= 265)
        {
            // Example: 258 gives 57 - (265 - 258) = 50, the inverse of the mapping above.
            int alphaKey = 57 - (265 - keyCode);
            keys.Add((KeyCode)alphaKey);
        }
        switch ((KeyCode)keyCode)
        {
            case KeyCode.Period:
                keys.Add(KeyCode.KeypadPeriod);
                break;
            case KeyCode.Slash:
                keys.Add(KeyCode.KeypadDivide);
                break;
            case KeyCode.Return:
                keys.Add(KeyCode.KeypadEnter);
                break;
            case KeyCode.Minus:
                keys.Add(KeyCode.KeypadMinus);
                break;
            case KeyCode.KeypadPeriod:
                keys.Add(KeyCode.Period);
                break;
            case KeyCode.KeypadDivide:
                keys.Add(KeyCode.Slash);
                break;
            case KeyCode.KeypadEnter:
                keys.Add(KeyCode.Return);
                break;
            case KeyCode.KeypadMinus:
                keys.Add(KeyCode.Minus);
                break;
        }
        // A key that matches neither range nor any case returns a one-entry list.
        return keys;
    }

    /// <summary>
    /// Check if current keycode is allowed
    /// </summary>
    private bool IsKeyAllowed(KeyCode key)
    {
        //When the KeyCode of the input value is allowed 
        //The range of KeyCode that the game allows is as follows:
        bool allowed = false;
        //if it is a movement key
        if (m_defaultKey == KeyCode.W || m_defaultKey == KeyCode.A || m_defaultKey == KeyCode.S || m_defaultKey == KeyCode.D)
        {
            // The button's default key, not the pressed key, picks the rule set: a W, A, S or D
            // button uses the movement list.
            allowed = IsMovementKeyAllowed(key);
        }
        //if it is an action key
        else if (m_defaultKey == KeyCode.LeftShift || m_defaultKey == KeyCode.Space || m_defaultKey == KeyCode.Tab || m_defaultKey == KeyCode.Mouse0 || m_defaultKey == KeyCode.Mouse1)
        {
            // LeftShift, Space, Tab, Mouse0 and Mouse1 buttons use the wider action list; a button
            // with any other default key refuses every key, so TryBindKey always fails for it.
            allowed = IsActionKeyAllowed(key);
        }
        //Return to the TRUE and proceed with the next procedure
        return allowed;
    }

    /// <summary>
    /// Accepts the integer ranges 97–122, 48–57 and 256–265, then a fixed list of arrows, three
    /// keypad symbols and punctuation; anything else is refused. Mouse buttons, modifiers, Space,
    /// Tab and Return are not accepted here.
    /// </summary>
    private bool IsMovementKeyAllowed(KeyCode key)
    {
        for (int i = 97; i < 123; i++)
        {
            if ((int)key == i)
            {
                return true;
            }
        }
        for (int i = 48; i < 58; i++)
        {
            if ((int)key == i)
            {
                return true;
            }
        }
        for (int i = 256; i < 266; i++)
        {
            if ((int)key == i)
            {
                return true;
            }
        }
        switch (key)
        {
            case KeyCode.KeypadPeriod:
            case KeyCode.KeypadDivide:
            case KeyCode.KeypadMinus:
            case KeyCode.UpArrow:
            case KeyCode.DownArrow:
            case KeyCode.RightArrow:
            case KeyCode.LeftArrow:
            case KeyCode.Comma:
            case KeyCode.Minus:
            case KeyCode.Period:
            case KeyCode.Slash:
            case KeyCode.Semicolon:
            case KeyCode.Equals:
            case KeyCode.LeftBracket:
            case KeyCode.RightBracket:
            case KeyCode.Quote:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same three integer ranges as IsMovementKeyAllowed, plus a longer list that adds
    /// KeypadEnter, Insert, Home, End, PageUp, PageDown, both Shift, Control and Alt keys, Mouse0
    /// to Mouse5, Backslash, BackQuote, Tab, Return, Space and Delete.
    /// </summary>
    private bool IsActionKeyAllowed(KeyCode key)
    {
        for (int i = 97; i < 123; i++)
        {
            if ((int)key == i)
            {
                return true;
            }
        }
        for (int i = 48; i < 58; i++)
        {
            if ((int)key == i)
            {
                return true;
            }
        }
        for (int i = 256; i < 266; i++)
        {
            if ((int)key == i)
            {
                return true;
            }
        }
        switch (key)
        {
            case KeyCode.KeypadPeriod:
            case KeyCode.KeypadDivide:
            case KeyCode.KeypadMinus:
            case KeyCode.KeypadEnter:
            case KeyCode.UpArrow:
            case KeyCode.DownArrow:
            case KeyCode.RightArrow:
            case KeyCode.LeftArrow:
            case KeyCode.Insert:
            case KeyCode.Home:
            case KeyCode.End:
            case KeyCode.PageUp:
            case KeyCode.PageDown:
            case KeyCode.RightShift:
            case KeyCode.LeftShift:
            case KeyCode.RightControl:
            case KeyCode.LeftControl:
            case KeyCode.RightAlt:
            case KeyCode.LeftAlt:
            case KeyCode.Mouse0:
            case KeyCode.Mouse1:
            case KeyCode.Mouse2:
            case KeyCode.Mouse3:
            case KeyCode.Mouse4:
            case KeyCode.Mouse5:
            case KeyCode.Comma:
            case KeyCode.Minus:
            case KeyCode.Period:
            case KeyCode.Slash:
            case KeyCode.LeftBracket:
            case KeyCode.Backslash:
            case KeyCode.RightBracket:
            case KeyCode.BackQuote:
            case KeyCode.Semicolon:
            case KeyCode.Equals:
            case KeyCode.Tab:
            case KeyCode.Return:
            case KeyCode.Space:
            case KeyCode.Quote:
            case KeyCode.Delete:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns localized names for mouse buttons, arrows, modifiers and navigation keys, literal
    /// characters for punctuation, and digits for Alpha0 to Alpha9; every other key falls back to
    /// the enum name from ToString, for example Mouse3 or the keypad keys.
    /// </summary>
    private string GetKeyDisplayName(KeyCode keyCode)
    {
        switch (keyCode)
        {
            case KeyCode.Mouse0:
                return Localizer.Get("GLOBAL_CODE_LEFT_MOUSE_BUTTON");
            case KeyCode.Mouse1:
                return Localizer.Get("GLOBAL_CODE_RIGHT_MOUSE_BUTTON");
            case KeyCode.Mouse2:
                return Localizer.Get("GLOBAL_CODE_MIDDLE_MOUSE_BUTTON");
            case KeyCode.UpArrow:
                return Localizer.Get("GLOBAL_CODE_KEY_UPARROW");
            case KeyCode.DownArrow:
                return Localizer.Get("GLOBAL_CODE_KEY_DOWNARROW");
            case KeyCode.LeftArrow:
                return Localizer.Get("GLOBAL_CODE_KEY_LEFTARROW");
            case KeyCode.RightArrow:
                return Localizer.Get("GLOBAL_CODE_KEY_RIGHTARROW");
            case KeyCode.RightAlt:
                return Localizer.Get("GLOBAL_CODE_KEY_RIGHTALT");
            case KeyCode.LeftAlt:
                return Localizer.Get("GLOBAL_CODE_KEY_LEFTALT");
            case KeyCode.RightControl:
                return Localizer.Get("GLOBAL_CODE_KEY_RIGHTCTRL");
            case KeyCode.LeftControl:
                return Localizer.Get("GLOBAL_CODE_KEY_LEFTCTRL");
            case KeyCode.Delete:
                return Localizer.Get("GLOBAL_CODE_KEY_DELETE");
            case KeyCode.End:
                return Localizer.Get("GLOBAL_CODE_KEY_END");
            case KeyCode.Return:
                return Localizer.Get("GLOBAL_CODE_KEY_ENTER");
            case KeyCode.Home:
                return Localizer.Get("GLOBAL_CODE_KEY_HOME");
            case KeyCode.Insert:
                return Localizer.Get("GLOBAL_CODE_KEY_INSERT");
            case KeyCode.PageUp:
                return Localizer.Get("GLOBAL_CODE_KEY_PAGEUP");
            case KeyCode.PageDown:
                return Localizer.Get("GLOBAL_CODE_KEY_PAGEDOWN");
            case KeyCode.RightShift:
                return Localizer.Get("GLOBAL_CODE_KEY_RIGHTSHIFT");
            case KeyCode.LeftShift:
                return Localizer.Get("GLOBAL_CODE_KEY_LEFTSHIFT");
            case KeyCode.Space:
                return Localizer.Get("GLOBAL_CODE_KEY_SPACE");
            case KeyCode.Tab:
                return Localizer.Get("GLOBAL_CODE_KEY_TAB");
            case KeyCode.BackQuote:
                return "`";
            case KeyCode.Backslash:
                return "\\";
            case KeyCode.Equals:
                return "=";
            case KeyCode.LeftBracket:
                return "[";
            case KeyCode.RightBracket:
                return "]";
            case KeyCode.Comma:
                return ",";
            case KeyCode.Minus:
                return "-";
            case KeyCode.Period:
                return ".";
            case KeyCode.Quote:
                return "'";
            case KeyCode.Semicolon:
                return ";";
            case KeyCode.Slash:
                return "/";
            case KeyCode.Alpha0:
                return "0";
            case KeyCode.Alpha1:
                return "1";
            case KeyCode.Alpha2:
                return "2";
            case KeyCode.Alpha3:
                return "3";
            case KeyCode.Alpha4:
                return "4";
            case KeyCode.Alpha5:
                return "5";
            case KeyCode.Alpha6:
                return "6";
            case KeyCode.Alpha7:
                return "7";
            case KeyCode.Alpha8:
                return "8";
            case KeyCode.Alpha9:
                return "9";
        }
        return keyCode.ToString();
    }

    /// <summary>
    /// Shows the hint sprite of the bound key; when there is none, the key name is shown as text and false is returned.
    /// </summary>
    private bool UpdateSprite()
    {
        // The text field is the parent of the first sprite under this button, as in GetTextField;
        // m_sprite is taken from under it only when the cached reference is null.
        UITextField textField = GetTextField();

        if (m_sprite == null)
        {
            UIComponent_Sprite sprite = textField.GetComponentInChildren<UIComponent_Sprite>();
            if (sprite != null)
            {
                m_sprite = sprite;
            }
        }
        // The sprite name comes from m_boundKey, so callers must update that field first. An empty
        // name hides the sprite and shows the key name as text instead.
        string spriteName = KeyButtonHints.GetSpriteName(m_boundKey);
        if (!string.IsNullOrEmpty(spriteName))
        {
            m_sprite.gameObject.SetActive(true);
            // Text is cleared so that label and sprite are not shown together.
            SetText(string.Empty);
        }
        else
        {
            m_sprite.gameObject.SetActive(false);
            SetText(GetKeyDisplayName(m_boundKey));
            return false;
        }
        m_sprite.spriteName = spriteName;
        // ResizeSprite looks up the atlas entry after the new sprite name has been set.
        ResizeSprite(m_sprite);
        return true;
    }

    private void ResizeSprite(UIComponent_Sprite sprite)
    {
        if (sprite == null)
        {
            return;
        }
        UIAtlasSprite atlasSprite = sprite.GetAtlasSprite();
        if (atlasSprite != null)
        {
            // With the aspect ratio free, width and height take the atlas entry's own size; the
            // height-based lock is then switched on before the height is set to s_spriteHeight, so
            // those native proportions are the ones kept.
            sprite.keepAspectRatio = UIComponent.AspectRatioSource.Free;
            sprite.width = atlasSprite.width;
            sprite.height = atlasSprite.height;
            sprite.keepAspectRatio = UIComponent.AspectRatioSource.BasedOnHeight;
            sprite.height = Mathf.RoundToInt(s_spriteHeight);
        }
    }

    public void Binding()
    {
        if (m_isKeybinding)
        {
            // Nothing is scanned on frames without a fresh key press.
            if (Input.anyKeyDown)
            {
                m_pressedKeys.Clear();

                // Every KeyCode value is polled, so a mouse button counts the same as a key.
                foreach (KeyCode item in System.Enum.GetValues(typeof(KeyCode)))
                {
                    if (Input.GetKeyDown(item))
                    {
                        m_pressedKeys.Add(item);
                    }
                }
                // Only a single key pressed in one frame is acted on; two or more at once are
                // ignored and the button keeps waiting.
                if (m_pressedKeys.Count == 1)
                {
                    // A key that no registered button holds is simply bound, subject to the
                    // allowed-key filter.
                    if (!IsBound(m_pressedKeys[0]))
                    {
                        TryBindKey(m_pressedKeys[0]);
                    }
                    else
                    {
                        // Finds the enabled button that holds the pressed key, so that the two
                        // buttons can swap.
                        int otherIndex = FindOpenKeyIndex(m_pressedKeys[0]);
                        KeyCode previousKey = m_boundKey;
                        if (previousKey != m_pressedKeys[0])
                        {
                            // The other button takes this button's previous key first, and only if
                            // it accepts does this button take the pressed key. If either refuses,
                            // the other button is rebound to the pressed key and this one to its
                            // previous key. Example: this button on A, the other on D, D pressed:
                            // the other ends on A, this one on D.
                            if (!s_OpenKeys[otherIndex].TryBindKey(previousKey) || !TryBindKey(m_pressedKeys[0]))
                            {
                                s_OpenKeys[otherIndex].TryBindKey(m_pressedKeys[0]);
                                TryBindKey(previousKey);
                            }
                        }
                        else
                        {
                            // Pressing the key already shown ends rebinding and rebinds the same
                            // key, which redraws the label that OnClick replaced and saves again.
                            m_isKeybinding = false;
                            TryBindKey(m_boundKey);
                        }
                    }
                }
                m_pressedKeys.Clear();
            }
        }
    }

    /// <summary>
    /// Starts rebinding only when this button is UICamera's selected object and is not already
    /// rebinding. The button group stops accepting input until a bind finishes or is refused, and
    /// the sprite is hidden so the placeholder text shows.
    /// </summary>
    public void OnClick()
    {
        if (!m_isKeybinding && UICamera.selectedObject == base.gameObject)
        {
            m_buttons.UpdateAcceptingInput(false);
            m_sprite.gameObject.SetActive(false);
            m_isKeybinding = true;
            SetText(". . .");
        }
    }

    private UITextField GetTextField()
    {
        // The text field is found as the parent of the first UIComponent_Sprite under this button,
        // inactive ones included; without such a sprite the result is null.
        UIComponent_Sprite sprite = base.GetComponentInChildren<UIComponent_Sprite>(includeInactive: true);
        UITextField textField = null;
        if (sprite != null)
        {
            textField = sprite.transform.parent.GetComponent<UITextField>();
        }
        return textField;
    }

    private void SetText(string text)
    {
        // Uses the same lookup as GetTextField; with no sprite, or no text field on its parent,
        // the text is not set.
        UIComponent_Sprite sprite = base.GetComponentInChildren<UIComponent_Sprite>(includeInactive: true);
        UITextField textField = null;
        if (sprite != null)
        {
            textField = sprite.transform.parent.GetComponent<UITextField>();
            if (textField)
            {
                textField.text = text;
            }
        }
    }

    private void Awake()
    {
        //You need UIComponent_Sprite(Atlas Components) currently attached to KeyButton's child object
        m_sprite = GetComponentInChildren<UIComponent_Sprite>(true);
        if (m_sprite != null)
        {
            // The sprite stays hidden until UpdateSprite finds a hint for the bound key.
            m_sprite.gameObject.SetActive(false);
        }
        //Register this KeyButton once
        if (!s_AllKeys.Contains(this))
        {
            s_AllKeys.Add(this);
        }
    }

    private void OnDestroy()
    {
        // Destroying a button removes only that button from the shared lists.
        if (s_AllKeys != null)
        {
            // The lists are static and outlive any one button, so without this removal later
            // lookups would reach a destroyed component.
            s_AllKeys.Remove(this);
        }
        if (s_OpenKeys != null)
        {
            s_OpenKeys.Remove(this);
        }
        if (m_pressedKeys != null)
        {
            m_pressedKeys.Clear();
            m_pressedKeys = null;
        }
        m_sprite = null;
    }

    /// <summary>
    /// Add this KeyButton to the currently open keys
    /// </summary>
    private void OnEnable()
    {
        s_OpenKeys.Add(this);
    }

    /// <summary>
    /// If you are not currently opening a keyButton, it will be removed from the fully open key array.
    /// </summary>
    private void OnDisable()
    {
        s_OpenKeys.Remove(this);
    }

    private void Update()
    {
        // Polling only while rebinding keeps the per-frame KeyCode scan in Binding from running in
        // normal use.
        if (m_isKeybinding)
        {
            Binding();
        }
    }

    public void LoadKeyBinding()
    {
        // The decimal value of the inspector default key picks which stored binding to fetch from
        // T_1005C221.T_542F8CA7; the nine cases match those in SaveBinding one to one.
        string text = ((int)m_defaultKey).ToString();
        switch (text)
        {
            case "119":
                m_keyBinding = T_1005C221.T_542F8CA7.GetForward();
                break;
            case "115":
                m_keyBinding = T_1005C221.T_542F8CA7.GetBack();
                break;
            case "97":
                m_keyBinding = T_1005C221.T_542F8CA7.GetLeft();
                break;
            case "100":
                m_keyBinding = T_1005C221.T_542F8CA7.GetRight();
                break;
            case "304":
                m_keyBinding = T_1005C221.T_542F8CA7.GetJog();
                break;
            case "9":
                m_keyBinding = T_1005C221.T_542F8CA7.GetOpenJournal();
                break;
            case "324":
                m_keyBinding = T_1005C221.T_542F8CA7.GetCheckReminder();
                break;
            case "32":
                m_keyBinding = T_1005C221.T_542F8CA7.GetSkipCutscene();
                break;
            case "323":
                m_keyBinding = T_1005C221.T_542F8CA7.GetInteract();
                break;
            default:
                break;
        }
        // A default key that matches no case leaves m_keyBinding as it was, and nothing is bound
        // while it is still null.
        if (m_keyBinding != null)
        {
            // The first entry is the chosen key because BuildKeyList puts it first; an empty
            // stored list falls back to the default key. Loaded keys pass through the same
            // IsKeyAllowed filter and are saved back by BindKey.
            if (m_keyBinding.m_key.Count >= 1)
            {
                TryBindKey(m_keyBinding.m_key[0]);
            }
            else
            {
                TryBindKey(m_defaultKey);
            }
        }
    }

    public void SaveBinding()
    {
        // Writes m_keyBinding to the stored slot chosen by the same default-key mapping as
        // LoadKeyBinding; a button whose default key matches no case saves nothing.
        string text = ((int)m_defaultKey).ToString();
        switch (text)
        {
            case "119":
                T_1005C221.T_542F8CA7.SetForward(m_keyBinding);
                break;
            case "115":
                T_1005C221.T_542F8CA7.SetBack(m_keyBinding);
                break;
            case "97":
                T_1005C221.T_542F8CA7.SetLeft(m_keyBinding);
                break;
            case "100":
                T_1005C221.T_542F8CA7.SetRight(m_keyBinding);
                break;
            case "304":
                T_1005C221.T_542F8CA7.SetJog(m_keyBinding);
                break;
            case "9":
                T_1005C221.T_542F8CA7.SetOpenJournal(m_keyBinding);
                break;
            case "324":
                T_1005C221.T_542F8CA7.SetCheckReminder(m_keyBinding);
                break;
            case "32":
                T_1005C221.T_542F8CA7.SetSkipCutscene(m_keyBinding);
                break;
            case "323":
                T_1005C221.T_542F8CA7.SetInteract(m_keyBinding);
                break;
            default:
                break;
        }
    }

    public void reset()
    {
        // Returns to the inspector default through TryBindKey, so the key is filtered, shown and
        // saved like a typed one.
        TryBindKey(m_defaultKey);
    }
}
