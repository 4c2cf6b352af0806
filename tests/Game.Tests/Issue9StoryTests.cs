using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The story plays (issue 9): lines and subtitles, the consequence indicator, backtalk, tutorial hints and script commands.</summary>
    public class Issue9StoryTests : EngineTest
    {
        /// <summary>Starts the program and switches to the story level (its prototype project file), as the episode window does.</summary>
        private static GameManager PlayStory()
        {
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            game.m_levelManager.SwitchToLevel(new T_BC4FDA9D { Name = "E1_Story", ProjectFilename = "Data/Story/E1_Story.json" });
            for (int i = 0; i < 300 && game.m_levelManager.LoadInProgress; i++) Frames(1);
            Frames(2);
            return game;
        }

        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 1200 && !condition(); i++) Frames(1);
            Assert.True(condition());
        }

        private static string Node => GameManager.Instance.m_graphManager.CurrentGraphNode.nodeName;
        private static float SceneTime => TimelineManager.GetTimeline(null).CurrentTime;
        private static T Window<T>(string name) where T : Window => WindowManager.Singleton.GetWindow<T>(name);

        [Fact]
        public void TheOpeningLinesShowTheirSubtitlesSplitAlongTheVoiceThenTheStoryMovesOn()
        {
            PlayStory();
            var subtitles = Window<T_2F0DA2D9>("SubtitleWindow");
            WaitFor(() => subtitles.m_speech.text == "Hey. Is anyone home?");
            Assert.True(WindowManager.Singleton.IsWindowOpen("SubtitleWindow"));

            // The second line is three label widths long: it shows in parts, each for its share of the 3 s voice.
            WaitFor(() => subtitles.m_speech.text.StartsWith("I have been standing"));
            Assert.InRange(SceneTime, 1.7f, 1.8f);
            WaitFor(() => subtitles.m_speech.text.StartsWith(" I am starting"));
            Assert.InRange(SceneTime, 3.2f, 3.5f); // 89 of its 171 characters: 1.56 s of the voice

            WaitFor(() => Node == "DoorChoice");
            Assert.False(WindowManager.Singleton.IsWindowOpen("SubtitleWindow")); // the voice is over
        }

        [Fact]
        public void SubtitlesObeyTheSubtitleSettings()
        {
            PlayStory();
            var subtitles = Window<T_2F0DA2D9>("SubtitleWindow");
            T_1005C221.T_948ABF01.SetSubtitlesToggled(0);
            T_1005C221.T_948ABF01.SetSubtitleSize((int)eSubtitleSize.kLarge);
            WaitFor(() => subtitles.m_speech.text == "Hey. Is anyone home?");
            Assert.Equal(0f, subtitles.m_panel.alpha); // hidden, while the line still runs
            Assert.Equal(40, subtitles.m_speech.fontSize);

            T_1005C221.T_948ABF01.SetSubtitlesToggled(1);
            T_1005C221.T_948ABF01.SetSubtitleSize((int)eSubtitleSize.kNormal);
            Assert.Equal(1f, subtitles.m_panel.alpha);
            Assert.Equal(35, subtitles.m_speech.fontSize);
        }

        [Fact]
        public void AMajorChoiceShowsTheConsequenceIndicator()
        {
            PlayStory();
            WaitFor(() => Node == "DoorChoice");
            var consequence = Window<T_B6500484>("ConsequenceWindow");
            Assert.True(WindowManager.Singleton.IsWindowOpen("ConsequenceWindow"));
            Assert.True(consequence.m_majorChoice.activeSelf);

            Input.Press(KeyCode.D); // the right-hand choice: walk away
            Frames(2);
            Assert.True(consequence.m_majorChoiceTweenOuts[0].m_tweens[0].enabled); // the indicator plays out
            WaitFor(() => Node == "EndLeave");
        }

        [Theory]
        [InlineData(KeyCode.A, "EndWon")]
        [InlineData(KeyCode.D, "EndLost")]
        public void BacktalkRoundsScoreEachPickAndTheResultNodeFollowsTheScore(KeyCode secondPick, string end)
        {
            GameManager game = PlayStory();
            BacktalkManager backtalk = game.m_backtalkManager;
            WaitFor(() => Node == "DoorChoice");
            var dialog = Window<T_A35DE5E1>("DialogWindow");
            Input.Press(KeyCode.A); // open the door: the neighbour talks back

            WaitFor(() => dialog.m_lastChoice != null && dialog.m_lastChoice.nodeName == "BTRound1");
            Assert.Equal(new[] { "Sorry", "Your mom" }, dialog.m_btChoiceUI.m_choices.Select(c => c.m_label.text).Where(t => t != ""));
            Assert.True(backtalk.m_pointsTimer.Running);
            Frames(60);
            Assert.InRange(dialog.m_btTimer.value, 0.8f, 0.95f); // the round's time runs out on the timer
            Input.Press(KeyCode.A); // the first choice shown (left): the right one
            WaitFor(() => backtalk.m_points == 1);
            Assert.False(backtalk.m_pointsTimer.Running);

            WaitFor(() => dialog.m_lastChoice.nodeName == "BTRound2");
            Input.Press(secondPick);
            WaitFor(() => !backtalk.BacktalkRunning);
            Assert.Equal(secondPick == KeyCode.A ? 2 : 1, backtalk.m_points);
            Assert.Equal(secondPick == KeyCode.A ? 0 : 1, backtalk.m_pointsLost);

            WaitFor(() => Node == end);
            Assert.False(backtalk.InBacktalk);
            Assert.Equal(new[] { "BTRound1", "BTRetort1", "BTRound2", "BTRetort2", "BacktalkEnd", end },
                game.m_graphManager.m_visitedGraphObjects.Select(n => n.nodeName).SkipWhile(n => n != "BTRound1"));
        }
    }
}
