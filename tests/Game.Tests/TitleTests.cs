/*
 * Drives a run from the splash screens to the title and pause menus by stepping frames and sending
 * click and key commands through Program.Run. Start resets the splash's static alpha by
 * reflection, builds the first scene and runs one frame; ToTitle adds 1400 frames, enough to reach
 * the main menu. The save test restarts the engine with Engine.Reset and expects the files written
 * in the first run to decide how the second run behaves.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests : EngineTest
    {
        /// <summary>
        /// Path of the main menu window under the UI root; tests append child paths to it for click
        /// commands and GameObject.Find.
        /// </summary>
        private const string Title = "UIRoot(Clone)/Camera/MainMenuWindow";

        private static GameManager Start()
        {
            // The splash's alpha is static (one splash a run); a test before may have left it mid-fade.
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            // The scene is built only after the alpha reset, so the new splash begins at zero; one
            // Engine.Frame runs before GameManager.Instance is returned.
            Program.BuildFirstScene();
            Engine.Frame();
            return GameManager.Instance;
        }

        /// <summary>From the start to the main menu: each splash in turn, then the title screen.</summary>
        private static GameManager ToTitle()
        {
            GameManager game = Start();
            // 1400 frames equals the 200 + 500 + 700 frames after which the splash test finds the
            // main menu open.
            Frames(1400);
            return game;
        }

        [Fact]
        public void TheSplashesFadeInAndOutInTurnThenTheTitleOpens()
        {
            Start();
            var splash = WindowManager.Singleton.GetWindow<T_EDB11480>("SplashScreenWindow");
            UIWidget first = splash.m_splashObjects[0], second = splash.m_splashObjects[1];
            Frames(200);
            // At 200 frames the first splash is fully shown and the second still hidden; by 700
            // the first is gone and the second is partway through its fade.
            Assert.Equal((1f, 0f), (first.alpha, second.alpha));
            Frames(500);
            Assert.Equal(0f, first.alpha);
            Assert.InRange(second.alpha, 0.01f, 1f);
            Frames(700);
            Assert.True(WindowManager.Singleton.IsWindowOpen("MainMenuWindow"));
            Assert.Null(WindowManager.Singleton.GetWindow("SplashScreenWindow"));
            Assert.Equal(eGameMode.kMainMenu, GameManager.Instance.m_gameModeManager.CurrentMode);
            Assert.True(WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").IsOnEngagementScreen());
        }

        [Fact]
        public void ContinueOnTheFirstRunWritesThePreferencesAndTheFirstSaveThenLaterRunsLoadTheSlot()
        {
            GameManager game = ToTitle();
            // A fresh run starts with the title-screen save flag set; one Continue click clears it
            // and writes Prefs.bytes and Slot_0/header.bytes under Persistent.
            Assert.True(game.m_saveManager.m_needsSaveOnTitleScreen);
            Program.Run("click " + Title + "/Title/Continue");
            Frames(60);
            Assert.False(game.m_saveManager.m_needsSaveOnTitleScreen);
            Assert.True(File.Exists(Path.Combine(Persistent, "Saves", "Prefs.bytes")));
            Assert.True(File.Exists(Path.Combine(Persistent, "Saves", "Slot_0", "header.bytes")));
            Assert.NotNull(GameObject.Find(Title + "/MainMenu/Buttons/Play"));

            // The second run expects the flag to start clear, so this part depends on the files
            // written above still existing after Engine.Reset.
            Engine.Reset();
            game = ToTitle();
            Assert.False(game.m_saveManager.m_needsSaveOnTitleScreen);
            Program.Run("click " + Title + "/Title/Continue");
            // Two frames are enough for Continue to leave the engagement screen and make slot 0
            // current.
            Frames(2);
            Assert.False(WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").IsOnEngagementScreen());
            Assert.Equal(0, game.m_gameStateManager.currentSlot);
        }
    

        [Fact]
        public void EscapeInPlayOpensThePauseMenuWhichPausesUntilResumed()
        {
            GameManager game = Start();
            // Free roam is set directly, with no level loaded; one frame after Escape the pause
            // window is open and the game paused, and Resume undoes both.
            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Program.Run("key Escape");
            Frames(1);
            Assert.True(WindowManager.Singleton.IsWindowOpen("PauseWindow"));
            Assert.True(game.Paused);
            Program.Run("click UIRoot(Clone)/Camera/PauseWindow/Buttons/Resume");
            Frames(1);
            Assert.False(WindowManager.Singleton.IsWindowOpen("PauseWindow"));
            Assert.False(game.Paused);
        }
    }
}
