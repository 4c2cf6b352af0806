using System.Collections.Generic;
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class Issue16Tests : EngineTest
    {
        private static GameManager Start()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            return GameManager.Instance;
        }

        [Fact]
        public void AnAchievementUnlocksOnceWhenItsGameStateConditionIsMet()
        {
            GameManager game = Start();
            GameStateModel model = game.m_gameStateManager.GetCurrentModel();

            model.SetValue("E1_TalkedToNeighbour", 1);
            SteamUserStats.GetAchievement("ACH_TALKATIVE", out bool early);
            model.SetValue("E1_TalkedToNeighbour", 2);
            model.SetValue("E1_TalkedToNeighbour", 3);

            Assert.False(early);
            SteamUserStats.GetAchievement("ACH_TALKATIVE", out bool unlocked);
            Assert.True(unlocked);
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("i32_Tachievements", 0f));
        }
    
        [Fact]
        public void EachLoggedEventIsRecordedWithItsParameters()
        {
            GameManager game = Start();
            Frames(2);
            int before = DeltaDNA.DDNA.Instance.Collected.Count;

            T_AnalyticsManager.LogSessionStart(true, false);
            T_AnalyticsManager.LogMajorChoices();
            T_AnalyticsManager.LogEpisodeFinished();
            T_AnalyticsManager.LogGraffiti("Tag_Locker");
            T_AnalyticsManager.LogSMS(true, 3, 40);
            game.m_gameStateManager.GetCurrentModel().SetValue("E1_TalkedToNeighbour", 2);

            var sent = DeltaDNA.DDNA.Instance.Collected.Skip(before).ToList();
            Assert.Equal(new[] { "sessionStart", "majorChoices", "episodeFinished", "graffiti", "diary_sms", "achievement_get" }, sent.Select(e => e.Name));
            Assert.Equal("Tag_Locker", sent[3].Parameters["s_graffiti"]);
            Assert.Equal("ACH_TALKATIVE", sent[5].Parameters["s_achievement_id"]);
        }
    
        private static AddEmailPanel OpenEmailPanel()
        {
            Start();
            Frames(3);
            AddEmailPanel panel = WindowManager.Singleton.GetWindow<TitleWindow>("MainMenuWindow").m_mainMenu.m_seAccountUI;
            panel.Setup();
            Frames(1);
            return panel;
        }

        [Fact]
        public void AValidEmailIsLinkedToTheAccountAndThePanelReportsIt()
        {
            AddEmailPanel panel = OpenEmailPanel();
            panel.m_emailInput.value = "max." + System.Guid.NewGuid().ToString("N") + "@example.com";
            panel.AcceptPressed();
            Frames(2);

            Assert.Equal("MAINMENU_UI_SEA_EMAILSENT", panel.m_outputLabel.textKey);
            Assert.Equal("A confirmation email has been sent.", panel.m_outputLabel.text);
        }

        [Fact]
        public void AnEmptyOrMalformedEmailIsRefusedWithoutARequest()
        {
            AddEmailPanel panel = OpenEmailPanel();
            string before = panel.m_outputLabel.text;
            panel.m_emailInput.value = "";
            panel.AcceptPressed();
            Frames(2);
            Assert.Equal(before, panel.m_outputLabel.text);

            panel.m_emailInput.value = "max@example";
            panel.AcceptPressed();
            Frames(2);
            Assert.Equal("Please enter a valid email address.", panel.m_outputLabel.text);
        }
    
        private static T_35562F97 OpenChoicesWindow()
        {
            GameManager game = Start();
            Frames(3);
            game.m_gameStateManager.GetCurrentModel().SetValue("E1_S01B_STATS_ATTACKGUY", 2);
            T_AnalyticsManager.SendChoicesToServer(new List<string> { "E1_S01B_STATS_ATTACKGUY" }, new List<string>());
            WindowManager.Singleton.OpenWindow("ChoicesWindow");
            Frames(2);
            return WindowManager.Singleton.GetWindow<T_35562F97>("ChoicesWindow");
        }

        [Fact]
        public void TheChoicesWindowShowsWorldAndFriendsPercentsAndMarksThePlayersPick()
        {
            T_35562F97 window = OpenChoicesWindow();
            T_ButlerArrow ran = window.m_majorChoices[0].m_choices[0].m_options[0];
            T_ButlerArrow attacked = window.m_majorChoices[0].m_choices[0].m_options[1];

            Assert.Equal("First Day", window.m_episodeTitle.text);
            Assert.Equal(new[] { "0%", "100%" }, new[] { ran.m_percent.text, attacked.m_percent.text });
            Assert.True(attacked.m_percent.enabled);
            Assert.Equal(1f, attacked.m_chosen.alpha);
            Assert.Equal(0f, ran.m_chosen.alpha);

            window.FriendsStatsPressed();
            Frames(2);
            Assert.Equal(new[] { "0%", "0%" }, new[] { ran.m_percent.text, attacked.m_percent.text });
        }

        [Fact]
        public void TheChoicesWindowShowsItsOfflineMessageWhenTheConnectionDrops()
        {
            T_35562F97 window = OpenChoicesWindow();
            SteamClient.DisconnectServers();
            Frames(2);

            Assert.True(window.m_scrollingPanel.gameObject.activeSelf);
            Assert.StartsWith("You are offline", window.m_scrollingLabel.text);
            Assert.True(UIController.Singleton.PopupEnabled());
        }
    }
}
