using System.Collections.Generic;
using UnityEngine;
using UnityEngine._1F1547F66;
using UnityEngine.Rendering;
using Xunit;

namespace Game.Tests
{
    /// <summary>The settings window from the main menu and from the pause menu: each panel changes its setting, the
    /// engine takes it, and it outlives a restart.</summary>
    public class Issue8SettingsTests : EngineTest
    {
        private const string Window = "UIRoot(Clone)/Camera/SettingsWindow/";
        private const string Popup = "UIRoot(Clone)/Camera/ModalPopup/Message/Buttons/";

        public Issue8SettingsTests()
        {
            KeyButton.s_AllKeys = new List<KeyButton>();
            KeyButton.s_OpenKeys = new List<KeyButton>();
            UICamera.onSchemeChange = null;
            UICamera.selectedObject = null;
        }

        public override void Dispose()
        {
            base.Dispose();
            WelteVex.m_currentPrefs = new WelteVex();
            ImGraphicsSettings.s_imGraphicsSettings = new ImGraphicsSettings();
        }

        /// <summary>A fresh program (its static settings as a new process has them), on the title screen.</summary>
        private static GameManager ToTitle()
        {
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            WelteVex.m_currentPrefs = new WelteVex();
            ImGraphicsSettings.s_imGraphicsSettings = new ImGraphicsSettings();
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
            Frames(30);
            Engine.Reset();
            KeyButton.s_AllKeys = new List<KeyButton>();
            KeyButton.s_OpenKeys = new List<KeyButton>();
            return ToTitle();
        }

        private static void Keys(string key, int times = 1)
        {
            for (int i = 0; i < times; i++) Program.Run("key " + key);
        }

        private static string Text(string path) => GameObject.Find(Window + path + "/Label").GetComponent<UILabel>().text;

        [Fact]
        public void AnAdvancedVideoChangeAppliesAsksForConfirmationRevertsOnCancelAndIsKeptWhenConfirmed()
        {
            ToSettings("Video");
            var light = new GameObject("Sun").AddComponent<Light>().gameObject.AddComponent<T_5A67CFF9>();
            Assert.Equal(("Medium", ShadowResolution.High), (Text("Video/Buttons/Shadows"), QualitySettings.shadowResolution));

            Keys("DownArrow", 8);
            Keys("LeftArrow");
            Assert.Equal("Low", Text("Video/Buttons/Shadows"));
            Program.Run("click " + Window + "Options/Apply");
            Assert.Equal((ShadowResolution.Medium, LightShadowResolution.Medium), (QualitySettings.shadowResolution, light.GetComponent<Light>().shadowResolution));
            Program.Run("click " + Popup + "Button2");
            Assert.Equal(ShadowResolution.High, QualitySettings.shadowResolution);

            Program.Run("click " + Window + "Buttons/Video");
            Keys("DownArrow", 8);
            Keys("LeftArrow");
            Program.Run("click " + Window + "Options/Apply");
            Keys("Return");
            Assert.Equal(ShadowResolution.Medium, QualitySettings.shadowResolution);

            Restart();
            Assert.Equal((ImGraphicsSettings.QualitySetting.kLow, ShadowResolution.Medium), (ImGraphicsSettings.s_imGraphicsSettings.shadowQuality, QualitySettings.shadowResolution));
        }

        [Fact]
        public void SettingsOpenFromTheMainMenuAndFromThePauseMenuAndBackReturnsToEach()
        {
            ToSettings("Video");
            Assert.True(WindowManager.Singleton.IsWindowOpen("SettingsWindow"));
            Keys("Escape");
            Assert.Null(GameObject.Find(Window + "Video"));
            Keys("Escape");
            Assert.False(WindowManager.Singleton.IsWindowOpen("SettingsWindow"));
            Assert.NotNull(GameObject.Find("UIRoot(Clone)/Camera/MainMenuWindow/MainMenu/Buttons/Play"));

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
            Keys("DownArrow", 2);
            Keys("RightArrow");
            Program.Run("click " + Window + "Options/Apply");
            Keys("Return");
            Assert.Equal((ImGraphicsSettings.QualitySetting.kHigh, ShadowResolution.High), (ImGraphicsSettings.s_imGraphicsSettings.fxQuality, QualitySettings.shadowResolution));

            Program.Run("click " + Window + "Buttons/Video");
            Program.Run("click " + Window + "Video/Buttons/Reset");
            Frames(2);
            Keys("Return");
            Assert.Equal((ImGraphicsSettings.QualitySetting.kMed, ShadowResolution.High), (ImGraphicsSettings.s_imGraphicsSettings.fxQuality, QualitySettings.shadowResolution));
            Assert.Equal(T_1005C221.QualityLevels.kMedium, T_1005C221.T_A00AC79F.GetQualityLevel());
        }
    }
}
