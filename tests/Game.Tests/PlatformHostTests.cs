using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The platform's jobs from the start, as the host drives them: the session's start, then Play and Start
    /// on the first episode, whose level unlocks an achievement and records a major choice as it plays; the choice's
    /// statistics on the episode window's Choices.</summary>
    public class PlatformHostTests : EngineTest
    {
        private const string Root = "UIRoot(Clone)/Camera/";

        /// <summary>From the start to the main menu, then Play and Start on the first episode; its story, then its level, play to their ends.</summary>
        private static GameManager PlayTheFirstLevel(out int before)
        {
            int start = DeltaDNA.DDNA.Instance.Collected.Count;
            typeof(T_EDB11480).GetField("s_currentAlpha", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0f);
            T_BF041472.s_savesSetup = T_BF041472.eSaveSetupState.kUnInitialized;
            Program.BuildFirstScene();
            Program.Run("frames 1400");
            Program.Run("click " + Root + "MainMenuWindow/Title/Continue");
            Program.Run("frames 60");
            Assert.Equal("sessionStart", DeltaDNA.DDNA.Instance.Collected[start].Name);
            before = DeltaDNA.DDNA.Instance.Collected.Count;
            Program.Run("click " + Root + "MainMenuWindow/MainMenu/Buttons/Play");
            Program.Run("click " + Root + "SceneSelectionWindow/EpisodeSelect/Buttons/Start");
            // The episode's story first: open the door, win the backtalk; its end goes on to the level.
            foreach (string line in new[] { "frames 1000", "key A", "frames 100", "key A", "frames 100", "key A", "frames 200" }) Program.Run(line);
            Assert.Equal("E1_Level1", GameManager.Instance.m_levelManager.CurrentLoadedLevel.Name);
            before = DeltaDNA.DDNA.Instance.Collected.Count;
            Program.Run("frames 900");
            Assert.Equal("End", GameManager.Instance.m_graphManager.CurrentGraphNode.nodeName);
            return GameManager.Instance;
        }

        [Fact]
        public void PlayingTheFirstLevelUnlocksItsAchievementOnceAndRecordsTheSessionAndTheChoice()
        {
            GameManager game = PlayTheFirstLevel(out int before);
            var events = DeltaDNA.DDNA.Instance.Collected;
            // The last boundary is the episode's end checkpoint.
            Assert.Equal(new[] { "enterGameworld", "boundary", "achievement_get", "majorChoices", "boundary" }, events.Skip(before).Select(e => e.Name));
            Assert.Equal("You Attacked", events.Last(e => e.Name == "majorChoices").Parameters["s_choice1"]);
            SteamUserStats.GetAchievement("ACH_TALKATIVE", out bool unlocked);
            Assert.True(unlocked);

            game.m_gameStateManager.GetCurrentModel().SetValue("E1_TalkedToNeighbour", 3);
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("i32_Tachievements", 0f));
            Assert.Single(events.Skip(before), e => e.Name == "achievement_get");
        }

        [Fact]
        public void AfterTheEpisodeTheEpisodeWindowsChoicesShowTheWorldsPercentsWithThePlayersPick()
        {
            GameManager game = PlayTheFirstLevel(out _);
            // The episode's end: its choices, then its teaser, then the episode menu.
            Program.Run("click " + Root + "ChoicesWindow/Options/Exit");
            Program.Run("frames 200");
            Program.Run("click " + Root + "EndOfEpisodeWindow/NextEpisode/Buttons/EpisodeMenu");
            Program.Run("frames 5");
            Program.Run("click " + Root + "SceneSelectionWindow/Options/Choices");
            Program.Run("frames 2");

            T_35562F97 window = WindowManager.Singleton.GetWindow<T_35562F97>("ChoicesWindow");
            Assert.True(WindowManager.Singleton.IsWindowOpen(window));
            T_ButlerArrow ran = window.m_majorChoices[0].m_choices[0].m_options[0];
            T_ButlerArrow attacked = window.m_majorChoices[0].m_choices[0].m_options[1];
            Assert.Equal(new[] { "0%", "100%" }, new[] { ran.m_percent.text, attacked.m_percent.text });
            Assert.Equal((0f, 1f), (ran.m_chosen.alpha, attacked.m_chosen.alpha));
        }
    }
}
