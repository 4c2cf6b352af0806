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
    }
}
