/*
 * Drives the game through the host's text commands (frames, key, click, pad) and checks three
 * things: any key leaves the title, the dialog choices' glyphs follow the control scheme and a pad
 * button picks a choice, and a closed settings panel ignores arrow keys. The constructor and
 * Dispose reset static input and UI state so that no test sees what an earlier one left behind.
 * Each test first reaches the title through ToTitle, so every path starts from the same built
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

namespace Game.Tests
{
    /// <summary>Input from the host: the title's any button, the choices' key glyphs and pad buttons, and a
    /// closed settings panel that takes no keys.</summary>
    public class HostInputTests : EngineTest
    {
        /// <summary>
        /// Path prefix of the UI camera under the cloned UI root, shared by every Find and click
        /// path below.
        /// </summary>
        private const string Camera = "UIRoot(Clone)/Camera/";

        public HostInputTests()
        {
            GamePad.DisconnectAll();
            UICamera.onSchemeChange = null;
            UICamera.currentScheme = UICamera.ControlScheme.Mouse;
            UICamera.selectedObject = null;
            // Fresh lists, so key buttons from an earlier test's scene are not counted.
            KeyButton.s_AllKeys = new List<KeyButton>();
            KeyButton.s_OpenKeys = new List<KeyButton>();
        }

        public override void Dispose()
        {
            // These prefs fields are static, so clearing them keeps the next test from seeing
            // prefs already marked initialized.
            WelteVex.s_prefsInitialized = false;
            WelteVex.onPrefsInitialized = null;
            base.Dispose();
            // The handler is cleared again after the base teardown, so the next test starts with
            // no scheme handler whatever that teardown set.
            UICamera.onSchemeChange = null;
            UICamera.currentScheme = UICamera.ControlScheme.Mouse; // the scheme is the UI camera's, kept from run to run
        }

        /// <summary>
        /// Builds the first scene and runs one frame, then 1400 more so the splash has given way to
        /// the title before the test acts.
        /// </summary>
        private static void ToTitle()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            Program.Run("frames 1400");
        }

        /// <summary>
        /// Returns the sprite name on the Key child of a named choice (Choice1, Choice3) in the
        /// dialog window.
        /// </summary>
        private static string Glyph(string choice) => GameObject.Find(Camera + "DialogWindow/Choices/" + choice + "/Key").GetComponent<UISprite>().spriteName;

        [Fact]
        public void AnyKeyPassesTheTitle()
        {
            ToTitle();
            // One Return press is enough to leave the title; five frames later the main menu's
            // Play button exists.
            Program.Run("key Return");
            Program.Run("frames 5");
            Assert.NotNull(GameObject.Find(Camera + "MainMenuWindow/MainMenu/Buttons/Play"));
        }

        [Fact]
        public void EachChoiceShowsTheGlyphOfItsSlotsInputForTheSchemeAndAPadButtonPicksIt()
        {
            ToTitle();
            Program.Run("click " + Camera + "MainMenuWindow/Title/Continue");
            Program.Run("frames 5");
            Program.Run("click " + Camera + "MainMenuWindow/MainMenu/Buttons/Play");
            Program.Run("click " + Camera + "SceneSelectionWindow/EpisodeSelect/Buttons/Start");
            // A thousand frames let the episode start and reach the dialog that offers the
            // choices.
            Program.Run("frames 1000");
            // Under the mouse scheme, the first and third slots show keyboard glyphs.
            Assert.Equal(("BTN_Icon_D_01", "BTN_Icon_A_01"), (Glyph("Choice1"), Glyph("Choice3")));

            // Connecting a pad and moving axis 1 out and back switches the scheme to the pad, so
            // the same slots now show Xbox B and X.
            Program.Run("pad connect Controller (Xbox One For Windows)");
            Program.Run("pad axis 1 0.5");
            Program.Run("pad axis 1 0");
            Assert.Equal(("Bouton_xboxB", "Bouton_xboxX"), (Glyph("Choice1"), Glyph("Choice3")));

            Program.Run("pad button 2"); // X: the left slot, "OPEN THE DOOR", on to the backtalk
            Program.Run("frames 60");
            Assert.Equal("BTOpener", GameManager.Instance.m_graphManager.CurrentGraphNode.nodeName);
            Program.Run("pad disconnect");
        }

        [Fact]
        public void AClosedPanelsSliderTakesNoArrowKeys()
        {
            ToTitle();
            Program.Run("click " + Camera + "MainMenuWindow/Title/Continue");
            Program.Run("frames 5");
            Program.Run("click " + Camera + "MainMenuWindow/MainMenu/Buttons/Settings");
            Program.Run("click " + Camera + "SettingsWindow/Buttons/Video");
            // Clicking Brightness opens its slider, so RightArrow raises the value; Return closes
            // it, and DownArrow then RightArrow must leave that value unchanged.
            Program.Run("click " + Camera + "SettingsWindow/Video/Buttons/Brightness");
            Program.Run("key RightArrow");
            UISlider brightness = GameObject.Find(Camera + "SettingsWindow/Video/Brightness/Slider").GetComponent<UISlider>();
            float raised = brightness.value;
            Program.Run("key Return");
            Program.Run("key DownArrow");
            Program.Run("key RightArrow");
            Assert.Equal(raised, brightness.value);
        }
    }
}
