/*
 * Drives the front end with Program.Run clicks and frame steps, then checks which windows are open
 * and which game mode is current. Both facts start from ToMainMenu, which resets two statics,
 * builds the first scene and waits out the splashes before clicking Continue.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Faults on the front end's way: the menu under a popup, the game mode after Start.</summary>
    public class FrontEndFaultTests : EngineTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";

        /// <summary>From the start through the splashes to the title, then Continue (its first save shows the saving icon).</summary>
        private static GameManager ToMainMenu()
        {
            // Statics keep their values between tests in one process, so they are reset before
            // BuildFirstScene; otherwise a test would start from whatever an earlier test left.
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
            Program.BuildFirstScene();
            Frames(1400);
            Program.Run("click " + Root + "MainMenuWindow/Title/Continue");
            Frames(60);
            return GameManager.Instance;
        }

        [Fact]
        public void APopupOverTheMainMenuGivesItsButtonsBackWhenItCloses()
        {
            ToMainMenu();
            // Precondition: another window is already open over the main menu when Exit raises its
            // popup.
            Assert.True(WindowManager.Singleton.IsWindowOpen("ConsequenceWindow"));
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Exit");
            Program.Run("click " + Root + "ModalPopup/Message/Buttons/Button2");
            // GameObject.Find sees only active objects, so a non-null Play means the menu's
            // buttons are back after Button2 closed the popup.
            Assert.NotNull(GameObject.Find(Root + "MainMenuWindow/MainMenu/Buttons/Play"));
        }

        [Fact]
        public void StartInTheEpisodeWindowPlaysTheLevelsSequenceInCutsceneModeWhereEscapeOpensThePauseMenu()
        {
            GameManager game = ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Frames(2);
            Program.Run("click " + Root + "SceneSelectionWindow/EpisodeSelect/Buttons/Start");
            Frames(120);
            Assert.Equal(eGameMode.kCutscene, game.m_gameModeManager.CurrentMode);
            // Escape is sent only after the 120 frames have put the game in cutscene mode, so this
            // checks the pause key within that mode.
            Program.Run("key Escape");
            Assert.True(WindowManager.Singleton.IsWindowOpen("PauseWindow"));
        }
    }
}
