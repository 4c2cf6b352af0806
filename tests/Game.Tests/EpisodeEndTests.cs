using Xunit;

namespace Game.Tests
{
    /// <summary>The end of the first episode, as the host plays it: its level's end node finishes the episode and runs
    /// the end-of-episode sequence (credits, choices, teaser, next episode), which returns to the episodes.</summary>
    public class EpisodeEndTests : EngineTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";

        [Fact]
        public void TheEpisodesEndFinishesItRunsCreditsChoicesAndTeaserThenItsEpisodeMenuReturnsToTheEpisodes()
        {
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            Program.BuildFirstScene();
            foreach (string line in new[] { "frames 1400", "click " + Root + "MainMenuWindow/Title/Continue", "frames 60",
                "click " + Root + "MainMenuWindow/MainMenu/Buttons/Play", "click " + Root + "SceneSelectionWindow/EpisodeSelect/Buttons/Start",
                "frames 1000", "key A", "frames 100", "key A", "frames 100", "key A", "frames 1100" })
                Program.Run(line);
            GameManager game = GameManager.Instance;
            WindowManager windows = WindowManager.Singleton;
            // The episode is finished and its level unloaded; the credits (their rolling check answers no) closed at
            // once and the choices are up.
            Assert.Equal(EpisodePlaythroughModel.eEpisodePlayState.kFinished, game.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName("E1"));
            Assert.Equal("End", game.m_graphManager.CurrentGraphNode.nodeName);
            Assert.Null(game.m_levelManager.CurrentLoadedLevel);
            Assert.False(windows.GetWindow<T_C3DBAF42>("EndOfEpisodeWindow").m_creditsUI.gameObject.activeSelf);
            Assert.True(windows.IsWindowOpen(windows.GetWindow("ChoicesWindow")));

            // Exit plays the teaser; at its end the next-episode panel offers the episode menu.
            Program.Run("click " + Root + "ChoicesWindow/Options/Exit");
            Program.Run("frames 200");
            T_28EECB1B next = windows.GetWindow<T_C3DBAF42>("EndOfEpisodeWindow").m_nextEpisode;
            Assert.True(next.gameObject.activeInHierarchy);
            Assert.Equal(2, next.m_nextEpisode.episodeNumber);

            Program.Run("click " + Root + "EndOfEpisodeWindow/NextEpisode/Buttons/EpisodeMenu");
            Program.Run("frames 5");
            Assert.Equal(eGameMode.kMainMenu, game.m_gameModeManager.CurrentMode);
            Assert.True(windows.IsWindowOpen(windows.GetWindow("SceneSelectionWindow")));
            Assert.False(windows.IsWindowOpen(windows.GetWindow("EndOfEpisodeWindow")));
        }
    }
}
