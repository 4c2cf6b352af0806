/*
 * Builds a controls tab in code with one KeyButton per default key, then rebinds keys through host
 * clicks and key presses. It checks the button labels and the input manager's bindings, including
 * swaps with a key bound elsewhere, a refused key, keypad twins, and bindings kept over an engine
 * restart. The last test checks a glyph that follows the control scheme. The constructor resets
 * the pad, the UI camera's scheme, the key button lists and the current prefs, all static.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

namespace Game.Tests
{
    public class KeyBindingTests : EngineTest
    {
        public KeyBindingTests()
        {
            GamePad.DisconnectAll();
            UICamera.onSchemeChange = null;
            UICamera.currentScheme = UICamera.ControlScheme.Mouse;
            KeyButton.s_AllKeys = new List<KeyButton>();
            KeyButton.s_OpenKeys = new List<KeyButton>();
            WelteVex.m_currentPrefs = new WelteVex();
        }

        /// <summary>
        /// Builds the first scene and runs one frame, then returns the game manager's input manager
        /// used by the bindings.
        /// </summary>
        private static C_InputManager Start()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            return GameManager.Instance.m_inputManager;
        }

        /// <summary>The controls' key-binding tab: its selection menu and one rebind button for each default key given.</summary>
        private static T_ControllerTab KeyTab(params (KeyCode key, eGameInput input)[] keys)
        {
            // The tab is kept inactive while its buttons are added and their fields filled, and is
            // only activated afterwards, so the buttons start with those values already set.
            var tab = new GameObject("Keys");
            tab.SetActive(false);
            var menu = new GameObject("Menu").AddComponent<T_51AF6A60>();
            menu.m_buttons = new List<T_9E2FDFCF>();
            T_ControllerTab controls = tab.AddComponent<T_ControllerTab>();
            controls.m_buttons = menu;
            foreach ((KeyCode key, eGameInput input) in keys)
            {
                var go = new GameObject(key.ToString());
                go.transform.parent = tab.transform;
                KeyButton button = go.AddComponent<KeyButton>();
                // m_defaultKey is private, so it is set through reflection.
                typeof(KeyButton).GetField("m_defaultKey", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(button, key);
                button.m_gameInput = new List<eGameInput> { input };
                button.m_buttons = menu;
                // Each button gets a label with a sprite under it; Text reads this label.
                var label = new GameObject("Label").AddComponent<UILabel>();
                label.transform.parent = button.transform;
                new GameObject("Sprite").AddComponent<UISprite>().transform.parent = label.transform;
            }
            tab.SetActive(true);
            controls.Setup();
            return controls;
        }

        /// <summary>
        /// Selects the named button, clicks it to start listening, presses the key, and returns the
        /// button for checks.
        /// </summary>
        private static KeyButton Rebind(T_ControllerTab tab, string button, KeyCode press)
        {
            KeyButton key = tab.transform.Find(button).GetComponent<KeyButton>();
            UICamera.selectedObject = key.gameObject;
            Program.Run("click Keys/" + button);
            Program.Run("key " + press);
            return key;
        }

        private static string Text(KeyButton key) => key.GetComponentInChildren<UILabel>().text;

        [Fact]
        public void KeyButtonTakesTheNextKeySwapsAKeyBoundElsewhereRestoresDefaultsAndTheBindingsOutliveARestart()
        {
            C_InputManager input = Start();
            T_ControllerTab tab = KeyTab((KeyCode.W, eGameInput.kMovementYPositive), (KeyCode.A, eGameInput.kMovementXNegative));

            KeyButton forward = tab.transform.Find("W").GetComponent<KeyButton>();
            UICamera.selectedObject = forward.gameObject;
            Program.Run("click Keys/W");
            // While listening, the label shows ". . ."; the next key ends listening, becomes the
            // label and replaces the forward binding.
            Assert.True(KeyButton.IsKeybinding());
            Assert.Equal(". . .", Text(forward));
            Program.Run("key K");
            Assert.False(KeyButton.IsKeybinding());
            Assert.Equal("K", Text(forward));
            Assert.Equal(new[] { KeyCode.K }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);

            // K is already on W, so giving it to A swaps them: W takes A's key and A takes K, in
            // the buttons and in the bindings.
            KeyButton left = Rebind(tab, "A", KeyCode.K);
            Assert.Equal((KeyCode.A, KeyCode.K), (forward.m_boundKey, left.m_boundKey));
            Assert.Equal(new[] { KeyCode.A }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);
            Assert.Equal(new[] { KeyCode.K }, input.GetKeyBinding(eGameInput.kMovementXNegative).m_key);

            // Resetting restores both default keys in the labels and the bindings.
            tab.ResetChangesPressed();
            Assert.Equal(("W", "A"), (Text(forward), Text(left)));
            Assert.Equal(new[] { KeyCode.W }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);
            Assert.Equal(new[] { KeyCode.A }, input.GetKeyBinding(eGameInput.kMovementXNegative).m_key);

            // Back after the rebind stores the bindings; five frames let that finish before the
            // engine is reset.
            Rebind(tab, "W", KeyCode.Alpha4);
            tab.Back();
            Frames(5);

            Engine.Reset();
            WelteVex.m_currentPrefs = new WelteVex();
            input = Start();
            Frames(5);
            // After the restart, the forward binding is read back as Alpha4 plus its keypad twin
            // Keypad4, and pressing Keypad4 alone drives the input down.
            Assert.Equal(new[] { KeyCode.Alpha4, KeyCode.Keypad4 }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);
            Input.Press(KeyCode.Keypad4);
            Frames(1);
            Assert.Equal(eInputState.kDown, input.GetInputState(eGameInput.kMovementYPositive));
        }

        [Fact]
        public void DestroyingOneKeyButtonLeavesTheOthersRebinding()
        {
            Start();
            T_ControllerTab tab = KeyTab((KeyCode.W, eGameInput.kMovementYPositive), (KeyCode.A, eGameInput.kMovementXNegative));
            // With the A button destroyed, the W button still rebinds.
            Object.DestroyImmediate(tab.transform.Find("A").gameObject);
            KeyButton forward = Rebind(tab, "W", KeyCode.K);
            Assert.Equal("K", Text(forward));
        }

        [Fact]
        public void AKeyTheButtonsCannotTakeIsRefusedAndAKeypadTwinSwapsLikeItsKey()
        {
            C_InputManager input = Start();
            T_ControllerTab tab = KeyTab((KeyCode.W, eGameInput.kMovementYPositive), (KeyCode.A, eGameInput.kMovementXNegative), (KeyCode.Space, eGameInput.kSkipCutscene));

            // Escape is refused: a popup opens, listening ends, and W keeps its label and binding.
            KeyButton forward = Rebind(tab, "W", KeyCode.Escape);
            Assert.True(UIController.Singleton.IsPopupActive());
            Assert.False(KeyButton.IsKeybinding());
            Assert.Equal("W", Text(forward));
            Assert.Equal(new[] { KeyCode.W }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);

            // Giving the skip button A, which the left-move button holds, changes neither button:
            // skip stays on Space and left on A.
            KeyButton skip = Rebind(tab, "Space", KeyCode.A);
            KeyButton left = tab.transform.Find("A").GetComponent<KeyButton>();
            Assert.Equal((KeyCode.Space, KeyCode.A), (skip.m_boundKey, left.m_boundKey));
            Assert.Equal(new[] { KeyCode.A }, input.GetKeyBinding(eGameInput.kMovementXNegative).m_key);

            // W first takes Alpha4, so Keypad4 on A counts as that key's twin and swaps like it: W
            // gets A back, and left-move now holds Keypad4 then Alpha4.
            Rebind(tab, "W", KeyCode.Alpha4);
            Rebind(tab, "A", KeyCode.Keypad4);
            Assert.False(KeyButton.IsKeybinding());
            Assert.Equal((KeyCode.A, KeyCode.Keypad4), (forward.m_boundKey, left.m_boundKey));
            Assert.Equal(new[] { KeyCode.Keypad4, KeyCode.Alpha4 }, input.GetKeyBinding(eGameInput.kMovementXNegative).m_key);
        }

        [Fact]
        public void ASchemeChangeSwapsTheButtonGlyphToTheBoundKeyOrTheButtonOfThatPad()
        {
            Start();
            var glyph = new GameObject("Glyph");
            // Built inactive so the binding to show is set before the swap component starts; under
            // the mouse scheme it shows the spacebar glyph.
            glyph.SetActive(false);
            UISprite sprite = glyph.AddComponent<UISprite>();
            glyph.AddComponent<T_FDED5A59>().m_BindingToSwap = eGameInput.kSkipCutscene;
            glyph.SetActive(true);
            Assert.Equal("Button_Spacebar", sprite.spriteName);

            // An Xbox-named pad's button switches the glyph to RB, a key press switches it back,
            // and a pad named Wireless Controller moved on an axis shows R1.
            Program.Run("pad connect Xbox One For Windows");
            Program.Run("pad button 0");
            Assert.Equal("Bouton_xbox_RB", sprite.spriteName);
            Program.Run("key W");
            Assert.Equal("Button_Spacebar", sprite.spriteName);

            Program.Run("pad disconnect");
            Program.Run("pad connect Wireless Controller");
            Program.Run("pad axis 1 0.5");
            Assert.Equal("Bouton_ps4_R1_1", sprite.spriteName);
        }
    }
}
