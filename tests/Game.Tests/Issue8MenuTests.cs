using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The front end past the title (issue 8): episode and scene selection, save slots, pause, credits.</summary>
    public class Issue8MenuTests : EngineTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";
        private const string Episodes = Root + "SceneSelectionWindow/";

        /// <summary>A fresh program: the splash's alpha and the save headers' setup are statics, once a run.</summary>
        private static void FreshStatics()
        {
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
        }

        public override void Dispose()
        {
            base.Dispose();
            FreshStatics();
        }

        /// <summary>From the start through the splashes to the title, then Continue into the main menu.</summary>
        private static GameManager ToMainMenu()
        {
            FreshStatics();
            Program.BuildFirstScene();
            Frames(1400);
            Program.Run("click " + Root + "MainMenuWindow/Title/Continue");
            Frames(60);
            return GameManager.Instance;
        }

        private static bool Shown(string path) => GameObject.Find(path) != null;

        private const string Pause = Root + "PauseWindow/";
        private const string Confirm = Root + "ModalPopup/Message/Buttons/Button1";
        private const string Cancel = Root + "ModalPopup/Message/Buttons/Button2";

        /// <summary>Play, then Start on the first episode, then in free roam with the pause menu open.</summary>
        private static GameManager ToPauseMenu()
        {
            GameManager game = ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Frames(2);
            Program.Run("click " + Episodes + "EpisodeSelect/Buttons/Start");
            Frames(120);
            game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
            Program.Run("key Escape");
            Frames(2);
            Assert.True(WindowManager.Singleton.IsWindowOpen("PauseWindow"));
            return game;
        }

        [Fact]
        public void PlayOpensTheEpisodeWindowWhoseStartLoadsTheEpisodesFirstLevel()
        {
            GameManager game = ToMainMenu();
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Frames(2);
            Assert.True(WindowManager.Singleton.IsWindowOpen("SceneSelectionWindow"));
            Assert.Equal("Episode1", game.m_gameDataManager.currentEpisode.nodeName);
            Assert.True(Shown(Episodes + "EpisodeSelect/Buttons/Start"));
            Assert.False(Shown(Episodes + "EpisodeSelect/Buttons/Continue"));
            Program.Run("click " + Episodes + "EpisodeSelect/Buttons/Start");
            Frames(120);
            Assert.False(WindowManager.Singleton.IsWindowOpen("SceneSelectionWindow"));
            Assert.Equal("E1_Level1", game.m_levelManager.CurrentLoadedLevel.Name);
            Assert.False(game.m_levelManager.LoadInProgress);
        }
    
        [Fact]
        public void ThePauseMenuShowsHowToPlayAndLeavesForTheMainMenuOnlyAfterItsConfirmPopup()
        {
            GameManager game = ToPauseMenu();
            Program.Run("click " + Pause + "Options/Option2");
            Frames(1);
            Assert.True(Shown(Root + "HowToPlayWindow/Pages/Page0"));
            Program.Run("click " + Root + "HowToPlayWindow/Options/Previous");
            Assert.True(Shown(Root + "HowToPlayWindow/Pages/Page2"));
            Program.Run("click " + Root + "HowToPlayWindow/Options/Back");
            Frames(1);
            Assert.False(WindowManager.Singleton.IsWindowOpen("HowToPlayWindow"));

            Program.Run("click " + Pause + "Buttons/MainMenu");
            Frames(1);
            Program.Run("click " + Cancel);
            Frames(1);
            Assert.Equal(eGameMode.kFreeRoam, game.m_gameModeManager.CurrentMode);
            Assert.NotNull(game.m_levelManager.CurrentLoadedLevel);

            Program.Run("click " + Pause + "Buttons/MainMenu");
            Frames(1);
            Program.Run("click " + Confirm);
            Frames(5);
            Assert.Equal(eGameMode.kMainMenu, game.m_gameModeManager.CurrentMode);
            Assert.Null(game.m_levelManager.CurrentLoadedLevel);
            Assert.True(WindowManager.Singleton.IsWindowOpen("MainMenuWindow"));
        }

        [Fact]
        public void WhileASaveRunsThePauseMenuIgnoresReloadAndExitThenExitQuitsAfterItsPopupAndReloadReloadsTheLevel()
        {
            GameManager game = ToPauseMenu();
            Program.Run("click " + Pause + "Buttons/Resume");
            Frames(1);
            Assert.True(game.m_saveManager.SaveToSlot(0));
            Program.Run("key Escape");
            Assert.Equal(0.5f, GameObject.Find(Pause + "Buttons/ExitGame/Label").GetComponent<UILabel>().alpha);
            Program.Run("click " + Pause + "Buttons/ExitGame");
            Program.Run("click " + Pause + "Buttons/Reload");
            Assert.False(game.m_levelManager.LoadInProgress);
            Assert.False(Shown(Confirm));

            Frames(5);
            Assert.False(game.m_saveManager.IsProcessingSaveOperation());
            Program.Run("click " + Pause + "Buttons/ExitGame");
            Frames(1);
            Assert.False(Engine.QuitRequested);
            Program.Run("click " + Confirm);
            Assert.True(Engine.QuitRequested);
            Program.Run("click " + Pause + "Buttons/Reload");
            Assert.True(game.m_levelManager.LoadInProgress);
        }
    }
}
