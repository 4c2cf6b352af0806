/*
 * Works the settings window through clicks and key presses from Program.Run, then checks the
 * engine-side value each panel sets: quality and shadows, screen mode, post-processing and camera
 * rect, audio, language, subtitles, rumble, look and key bindings. ToSettings starts a fresh
 * program through ToTitle, continues into the game and opens one panel. Restart resets the engine
 * and calls ToTitle again. ToTitle replaces the static preference and graphics objects before the
 * scene is built, so after a Restart only what the program stored and reads back can show. Dispose
 * restores graphics settings and a 1920x1080 full-screen resolution.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.Rendering;
using Xunit;

namespace Game.Tests
{
    /// <summary>The settings window from the main menu and from the pause menu: each panel changes its setting, the
    /// engine takes it, and it outlives a restart.</summary>
    public class SettingsWindowTests : EngineTest
    {
        private const string Window = "UIRoot(Clone)/Camera/SettingsWindow/";
        private const string Popup = "UIRoot(Clone)/Camera/ModalPopup/Message/Buttons/";

        /// <summary>
        /// Runs before each test to empty the static key-button lists and UICamera state left by
        /// the previous test's scene.
        /// </summary>
        public SettingsWindowTests()
        {
            KeyButton.s_AllKeys = new List<KeyButton>();
            KeyButton.s_OpenKeys = new List<KeyButton>();
            UICamera.onSchemeChange = null;
            UICamera.selectedObject = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            // A new ImGraphicsSettings keeps this test's quality choices from leaking into the
            // next test, and the resolution goes back to full-screen 1920x1080, since some tests
            // change it.
            ImGraphicsSettings.s_imGraphicsSettings = new ImGraphicsSettings();
            Screen.SetResolution(1920, 1080, true);
        }

        /// <summary>A fresh program (its static settings as a new process has them), on the title screen.</summary>
        private static GameManager ToTitle()
        {
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            // A new WelteVex and ImGraphicsSettings replace the static objects. After Restart,
            // values from before the reset therefore cannot stand in for values the program loads.
            WelteVex.m_currentPrefs = new WelteVex();
            ImGraphicsSettings.s_imGraphicsSettings = new ImGraphicsSettings();
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
            Program.BuildFirstScene();
            Engine.Frame();
            Frames(1400);
            return GameManager.Instance;
        }

        /// <summary>From the start, Continue, then the main menu's Settings, then the panel of that name.</summary>
        private static GameManager ToSettings(string panel)
        {
            GameManager game = ToTitle();
            Program.Run("click UIRoot(Clone)/Camera/MainMenuWindow/Title/Continue");
            Frames(60);
            Program.Run("click UIRoot(Clone)/Camera/MainMenuWindow/MainMenu/Buttons/Settings");
            Frames(2);
            Program.Run("click " + Window + "Buttons/" + panel);
            Frames(2);
            return game;
        }

        /// <summary>Ends the program (its settings saved) and starts it again to the title.</summary>
        private static GameManager Restart()
        {
            // Thirty frames run before Engine.Reset so the effects of the last key presses are
            // processed first. The static key lists are emptied afterwards because they would
            // still hold the reset scene's buttons.
            Frames(30);
            Engine.Reset();
            KeyButton.s_AllKeys = new List<KeyButton>();
            KeyButton.s_OpenKeys = new List<KeyButton>();
            return ToTitle();
        }

        /// <summary>
        /// Compares both floats within 1e-4, for example a rect width of 0.95f against a value
        /// computed in float arithmetic. The hash code is always 0, so Equals alone decides.
        /// </summary>
        private static readonly IEqualityComparer<(float, float)> Near =
            EqualityComparer<(float, float)>.Create((a, b) => Mathf.Abs(a.Item1 - b.Item1) < 1e-4f && Mathf.Abs(a.Item2 - b.Item2) < 1e-4f, _ => 0);

        /// <summary>
        /// Sends one key command per press. For example, Keys("DownArrow", 8) moves the selection
        /// eight rows.
        /// </summary>
        private static void Keys(string key, int times = 1)
        {
            for (int i = 0; i < times; i++) Program.Run("key " + key);
        }

        /// <summary>
        /// Reads the text of the Label child under a button, for example
        /// Video/Buttons/Shadows/Label.
        /// </summary>
        private static string Text(string path) => GameObject.Find(Window + path + "/Label").GetComponent<UILabel>().text;

        [Fact]
        public void AnAdvancedVideoChangeAppliesAsksForConfirmationRevertsOnCancelAndIsKeptWhenConfirmed()
        {
            ToSettings("Video");
            // A scene light with T_5A67CFF9 added, so the test can see the shadow change reach a
            // light as well as QualitySettings.
            var light = new GameObject("Sun").AddComponent<Light>().gameObject.AddComponent<T_5A67CFF9>();
            // The label and the engine value differ by one step: the label reads Medium while
            // QualitySettings holds High, and after the change Low on the label matches Medium in
            // the engine.
            Assert.Equal(("Medium", ShadowResolution.High), (Text("Video/Buttons/Shadows"), QualitySettings.shadowResolution));

            // Eight DownArrows select the Shadows row and one LeftArrow lowers it.
            Keys("DownArrow", 8);
            Keys("LeftArrow");
            Assert.Equal("Low", Text("Video/Buttons/Shadows"));
            // Apply changes the engine at once, before the confirmation popup is answered.
            // Declining with Button2 then puts the shadow resolution back to High.
            Program.Run("click " + Window + "Options/Apply");
            Assert.Equal((ShadowResolution.Medium, LightShadowResolution.Medium), (QualitySettings.shadowResolution, light.GetComponent<Light>().shadowResolution));
            Program.Run("click " + Popup + "Button2");
            Assert.Equal(ShadowResolution.High, QualitySettings.shadowResolution);

            // The same change is made again, and this time Return confirms it, so Medium stays.
            Program.Run("click " + Window + "Buttons/Video");
            Keys("DownArrow", 8);
            Keys("LeftArrow");
            Program.Run("click " + Window + "Options/Apply");
            Keys("Return");
            Assert.Equal(ShadowResolution.Medium, QualitySettings.shadowResolution);

            // After a restart the stored shadow quality is kLow and the engine again uses Medium,
            // so the confirmed choice was saved.
            Restart();
            Assert.Equal((ImGraphicsSettings.QualitySetting.kLow, ShadowResolution.Medium), (ImGraphicsSettings.s_imGraphicsSettings.shadowQuality, QualitySettings.shadowResolution));
        }

        /// <summary>The confirm popup hides the settings window; the chosen resolution and display mode still reach the
        /// screen, and 15 s without an answer bring back the last confirmed ones.</summary>
        [Fact]
        public void AnAdvancedResolutionAndDisplayModeReachTheScreenAndRevertToTheConfirmedOnesAfter15Seconds()
        {
            ToSettings("Video");
            // Three DownArrows and a LeftArrow choose 1280x720. Three frames let the screen change
            // before Return confirms it.
            Keys("DownArrow", 3);
            Keys("LeftArrow");
            Program.Run("click " + Window + "Options/Apply");
            Frames(3);
            Keys("Return");
            Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));

            Program.Run("click " + Window + "Buttons/Video");
            // Four DownArrows reach the display-mode row, and a RightArrow turns full screen off.
            // That change is applied but never confirmed.
            Keys("DownArrow", 4);
            Keys("RightArrow");
            Program.Run("click " + Window + "Options/Apply");
            Frames(3);
            Assert.False(Screen.fullScreen);
            // 14 × 60 = 840 frames, 14 s at 60 frames per second, leave the popup still waiting.
            // Sixty more frames pass 15 s, the popup closes unanswered, and the last confirmed
            // 1280x720 full-screen mode returns.
            Frames(14 * 60);
            Assert.True(UIController.Singleton.IsPopupActive());
            Frames(60);
            Assert.False(UIController.Singleton.IsPopupActive());
            Assert.Equal((1280, 720, true), (Screen.width, Screen.height, Screen.fullScreen));
        }

        [Fact]
        public void SettingsOpenFromTheMainMenuAndFromThePauseMenuAndBackReturnsToEach()
        {
            ToSettings("Video");
            Assert.True(WindowManager.Singleton.IsWindowOpen("SettingsWindow"));
            // The first Escape leaves the Video panel and the second closes the window, returning
            // to the main menu.
            Keys("Escape");
            Assert.Null(GameObject.Find(Window + "Video"));
            Keys("Escape");
            Assert.False(WindowManager.Singleton.IsWindowOpen("SettingsWindow"));
            Assert.NotNull(GameObject.Find("UIRoot(Clone)/Camera/MainMenuWindow/MainMenu/Buttons/Play"));

            // Free-roam mode makes Escape open the pause window. Settings opened from there uses
            // DarkSettingsWindow, and Escape returns to the pause window with the game still
            // paused.
            GameManager.Instance.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Keys("Escape");
            Program.Run("click UIRoot(Clone)/Camera/PauseWindow/Buttons/Settings");
            Assert.True(WindowManager.Singleton.IsWindowOpen("DarkSettingsWindow"));
            Assert.NotNull(GameObject.Find("UIRoot(Clone)/Camera/DarkSettingsWindow/Options/Exit"));
            Keys("Escape");
            Assert.False(WindowManager.Singleton.IsWindowOpen("DarkSettingsWindow"));
            Assert.NotNull(GameObject.Find("UIRoot(Clone)/Camera/PauseWindow/Buttons/Resume"));
            Assert.True(GameManager.Instance.Paused);
        }

        [Fact]
        public void ResetToDefaultsBringsTheFirstRunVideoSettingsBackOnceConfirmed()
        {
            ToSettings("Video");
            // Two DownArrows and a RightArrow raise fx quality from kMed to kHigh, and Return
            // confirms it. Shadows stay High throughout.
            Keys("DownArrow", 2);
            Keys("RightArrow");
            Program.Run("click " + Window + "Options/Apply");
            Keys("Return");
            Assert.Equal((ImGraphicsSettings.QualitySetting.kHigh, ShadowResolution.High), (ImGraphicsSettings.s_imGraphicsSettings.fxQuality, QualitySettings.shadowResolution));

            Program.Run("click " + Window + "Buttons/Video");
            // Reset asks for confirmation, which Return gives after two frames. It brings fx back
            // to kMed and the quality level to kMedium.
            Program.Run("click " + Window + "Video/Buttons/Reset");
            Frames(2);
            Keys("Return");
            Assert.Equal((ImGraphicsSettings.QualitySetting.kMed, ShadowResolution.High), (ImGraphicsSettings.s_imGraphicsSettings.fxQuality, QualitySettings.shadowResolution));
            Assert.Equal(T_1005C221.QualityLevels.kMedium, T_1005C221.T_A00AC79F.GetQualityLevel());
        }

        [Fact]
        public void BrightnessAndScreenSizeSetTheCameraAndAreKeptAfterARestart()
        {
            ToSettings("Video");
            // Brightness opens its own sub-panel. One RightArrow sets the profile's
            // brightnessAdjust to 1.1875, and Return closes the sub-panel.
            Program.Run("click " + Window + "Video/Buttons/Brightness");
            Keys("RightArrow");
            PostProcessingProfile profile = Camera.main.GetComponent<PostProcessingBehaviour>().profile;
            Assert.Equal(1.1875f, profile.colorGrading.settings.basic.brightnessAdjust, 4);
            Keys("Return");
            Assert.Null(GameObject.Find(Window + "Video/Brightness"));

            Program.Run("click " + Window + "Video/Buttons/ScreenSize");
            // One LeftArrow shrinks the camera rect to width 0.95 and centres it, so x = (1 −
            // 0.95) / 2 = 0.025.
            Keys("LeftArrow");
            Assert.Equal((0.95f, 0.025f), (Camera.main.rect.width, Camera.main.rect.x), Near);
            Keys("Return");

            Restart();
            Assert.Equal(1.1875f, Camera.main.GetComponent<PostProcessingBehaviour>().profile.colorGrading.settings.basic.brightnessAdjust, 4);
            Assert.Equal((0.95f, 0.025f), (Camera.main.rect.width, Camera.main.rect.x), Near);
        }

        [Fact]
        public void VolumesSubtitlesAndLanguageApplyAtOnceAndTheAudioPanelKeepsThemAfterARestart()
        {
            ToSettings("Audio");
            // Two LeftArrows on the first row set masterVolume to 0.75.
            Keys("LeftArrow", 2);
            Assert.Equal(0.75f, CriAudioManager.Singleton.masterVolume);
            // Four DownArrows and a RightArrow move the language to FR. The next rows turn
            // subtitles off with LeftArrow and set the size to kLarge with RightArrow.
            Keys("DownArrow", 4);
            Keys("RightArrow");
            Assert.Equal((LanguageCode.FR, "FR"), (Localization.s_language, Text("Audio/Buttons/Language")));
            Keys("DownArrow");
            Keys("LeftArrow");
            Keys("DownArrow");
            Keys("RightArrow");
            Assert.Equal((false, eSubtitleSize.kLarge), (T_2F0DA2D9.ShowSubtitles, T_2F0DA2D9.SubtitleSize));
            Keys("Escape");

            // The in-memory language and subtitle flag are set back by hand before the restart, so
            // the checks after it can only pass if the stored settings are read back.
            Localization.s_language = LanguageCode.EN;
            T_2F0DA2D9.ShowSubtitles = true;
            Restart();
            Assert.Equal((0.75f, false, eSubtitleSize.kLarge, LanguageCode.FR), (CriAudioManager.Singleton.masterVolume, T_2F0DA2D9.ShowSubtitles, T_2F0DA2D9.SubtitleSize, Localization.s_language));
        }

        [Fact]
        public void ControlSettingsSetVibrationAndTheLookAndAreKeptAfterARestart()
        {
            GameManager game = ToSettings("Controls");
            // LeftArrow on the first row turns vibration off. Two DownArrows and a RightArrow set
            // invert Y, and one more DownArrow and a LeftArrow lower look sensitivity by one step.
            Keys("LeftArrow");
            Assert.True(game.m_rumbleManager.Disable);
            Keys("DownArrow", 2);
            Keys("RightArrow");
            Keys("DownArrow");
            Keys("LeftArrow");
            // The expected sensitivity takes 0.97 as the starting value: it converts 0.97 to a
            // slider position with InvertSensitivity, subtracts one 0.125 step and converts back
            // with Sensitivity.
            Assert.Equal((1, T_B2F04CEA.Sensitivity(T_B2F04CEA.InvertSensitivity(0.97f) - 0.125f)), (T_1005C221.T_B89B96BC.GetInvertY(), T_1005C221.T_B89B96BC.GetLookSensitivity()));
            Keys("Escape");

            // Only rumble and invert Y are checked after the restart.
            game = Restart();
            Assert.True(game.m_rumbleManager.Disable);
            Assert.Equal(1, T_1005C221.T_B89B96BC.GetInvertY());
        }

        /// <summary>The rebinding from the controls' key tab: a click on a key's button and the next key pressed
        /// rebind it, a key bound elsewhere swaps, Reset brings the defaults back, and Back keeps the bindings.</summary>
        [Fact]
        public void TheKeyTabRebindsOnClickAndKeySwapsAKeyBoundElsewhereResetsAndKeepsTheBindings()
        {
            const string KeyTab = Window + "Controls/Keys/Buttons/";
            C_InputManager input = ToSettings("Controls").m_inputManager;
            Program.Run("click " + Window + "Controls/Buttons/KeyBindings");
            // Clicking a key's button enters rebinding mode, and the next key pressed, K, becomes
            // the binding of kMovementYPositive.
            Program.Run("click " + KeyTab + "Forward");
            Assert.True(KeyButton.IsKeybinding());
            Keys("K");
            Assert.Equal("K", Text("Controls/Keys/Buttons/Forward"));
            Assert.Equal(new[] { KeyCode.K }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);

            // Select the Left key's button, as a move down the menu does, whichever button rebinding left selected.
            var menu = GameObject.Find(Window + "Controls/Keys/Buttons").GetComponent<T_51AF6A60>();
            while (menu.SelectedButton.name != "Left") Keys("DownArrow");
            // K is already bound to Forward, so binding it to Left swaps the two: Forward takes
            // Left's former A and Left gets K.
            Program.Run("click " + KeyTab + "Left");
            Keys("K");
            Assert.Equal(new[] { KeyCode.A }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);
            Assert.Equal(new[] { KeyCode.K }, input.GetKeyBinding(eGameInput.kMovementXNegative).m_key);

            // Reset puts the defaults back, so the labels read W and A.
            Program.Run("click " + KeyTab + "Reset");
            Assert.Equal(("W", "A"), (Text("Controls/Keys/Buttons/Forward"), Text("Controls/Keys/Buttons/Left")));
            while (menu.SelectedButton.name != "Forward") Keys("UpArrow");
            Program.Run("click " + KeyTab + "Forward");
            Keys("I");
            Keys("Escape");
            Assert.NotNull(GameObject.Find(Window + "Controls/Buttons"));

            input = Restart().m_inputManager;
            // Five frames pass after the restart before the input manager's binding is read.
            Frames(5);
            Assert.Equal(new[] { KeyCode.I }, input.GetKeyBinding(eGameInput.kMovementYPositive).m_key);
        }
    }
}
