/*
 * Plays the story level frame by frame and checks what the player sees and hears. This covers
 * subtitles timed against the voice and shaped by the subtitle settings, the consequence
 * indicator, backtalk rounds scored by the picks, tutorial hints that follow the control scheme,
 * and script commands. A full run also goes from the title screen to the end node and on to the
 * next level. WaitFor gives each expected state up to 1200 frames and then asserts it, so a slow
 * step fails instead of hanging. Statics that outlive a test are reset in Dispose or in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The story plays: lines and subtitles, the consequence indicator, backtalk, tutorial hints and script commands.</summary>
    public class StoryTests : EngineTest
    {
        /// <summary>The preferences held in memory go with the program, as the next test starts a new one.</summary>
        public override void Dispose()
        {
            // Both the flag and its callback are cleared, so a handler added in this test is not
            // run by the next program.
            WelteVex.s_prefsInitialized = false;
            WelteVex.onPrefsInitialized = null;
            base.Dispose();
        }

        /// <summary>Starts the program and switches to the story level (its prototype project file), as the episode window does.</summary>
        private static GameManager PlayStory()
        {
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            game.m_levelManager.SwitchToLevel(new T_BC4FDA9D { Name = "E1_Story", ProjectFilename = "Data/Story/E1_Story.json" });
            // Waits up to 300 frames for the level to load, then two more frames before the story
            // is driven.
            for (int i = 0; i < 300 && game.m_levelManager.LoadInProgress; i++) Frames(1);
            Frames(2);
            return game;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // The condition is checked once more after the loop, so a timeout ends in a failed
            // assert.
            for (int i = 0; i < 1200 && !condition(); i++) Frames(1);
            Assert.True(condition());
        }

        private static string Node => GameManager.Instance.m_graphManager.CurrentGraphNode.nodeName;
        /// <summary>
        /// Scene time is read from the timeline looked up with null.
        /// </summary>
        private static float SceneTime => TimelineManager.GetTimeline(null).CurrentTime;
        private static T Window<T>(string name) where T : Window => WindowManager.Singleton.GetWindow<T>(name);

        [Fact]
        public void TheOpeningLinesShowTheirSubtitlesSplitAlongTheVoiceThenTheStoryMovesOn()
        {
            PlayStory();
            var subtitles = Window<T_2F0DA2D9>("SubtitleWindow");
            WaitFor(() => subtitles.m_speech.text == "Hey. Is anyone home?");
            Assert.True(WindowManager.Singleton.IsWindowOpen("SubtitleWindow"));

            // The second line is over two label widths long: it shows in two parts, each for its share of the 3 s voice.
            WaitFor(() => subtitles.m_speech.text.StartsWith("I have been standing"));
            Assert.InRange(SceneTime, 1.7f, 1.8f);
            // The first part starts between 1.7 and 1.8 s; adding its 1.56 s share gives about 3.3
            // s for the second part.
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
            // With subtitles off, the panel's alpha is 0 while the line runs, and the large size
            // gives a 40-point font. Switching back applies before any frame runs, with 35 points
            // for the normal size.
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
            // Reaching DoorChoice opens the consequence window with its major-choice indicator
            // shown.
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
            // While a round is open the points timer runs. A pick stops that timer, and the right
            // pick scores one point.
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
            // Left on the second round scores again, giving 2 points, none lost and EndWon; right
            // loses one, giving 1 point, 1 lost and EndLost.
            Input.Press(secondPick);
            WaitFor(() => !backtalk.BacktalkRunning);
            Assert.Equal(secondPick == KeyCode.A ? 2 : 1, backtalk.m_points);
            Assert.Equal(secondPick == KeyCode.A ? 0 : 1, backtalk.m_pointsLost);

            WaitFor(() => Node == end);
            Assert.False(backtalk.InBacktalk);
            // Only the visited nodes from BTRound1 on are compared, so the opening nodes don't
            // matter.
            Assert.Equal(new[] { "BTRound1", "BTRetort1", "BTRound2", "BTRetort2", "BacktalkEnd", end },
                game.m_graphManager.m_visitedGraphObjects.Select(n => n.nodeName).SkipWhile(n => n != "BTRound1"));
            Assert.DoesNotContain("Exception", Log.ToString()); // a pick among fewer than four duel choices
        }
        [Fact]
        public void TheStoryPlaysFromTheTitleToItsEndNode()
        {
            Program.BuildFirstScene();
            // Each line is a command for the program's script runner: frames advances the engine,
            // click presses the UI object at that path, and key presses a key.
            Program.Run("frames 5");
            GameManager.Instance.m_gameDataManager.SaveDataLoaded(); // as in a fresh program, whatever earlier tests left in the statics
            // The three A presses take the door choice and then both backtalk rounds the way that
            // ends at EndWon.
            foreach (string line in new[] {
                "frames 1400", "click UIRoot(Clone)/Camera/MainMenuWindow/Title/Continue", "frames 30",
                "click UIRoot(Clone)/Camera/MainMenuWindow/MainMenu/Buttons/Play", "frames 30",
                "click UIRoot(Clone)/Camera/SceneSelectionWindow/EpisodeSelect/Buttons/Start", "frames 1000",
                "key A", "frames 100", "key A", "frames 100", "key A" })
            {
                Program.Run(line);
            }
            WaitFor(() => GameManager.Instance.m_graphManager.CurrentGraphNode?.nodeName == "EndWon");
            Assert.Equal(new[] { "SceneEntry", "Intro", "DoorChoice", "Backtalk", "BTOpener", "BTRound1", "BTRetort1", "BTRound2", "BTRetort2", "BacktalkEnd", "EndWon" },
                GameManager.Instance.m_graphManager.m_visitedGraphObjects.Select(n => n.nodeName));
            // The end node goes on to the level it names.
            Program.Run("frames 200");
            Assert.Equal("E1_Level1", GameManager.Instance.m_levelManager.CurrentLoadedLevel.Name);
            Assert.DoesNotContain("Exception", Log.ToString());
        }

        [Fact]
        public void TutorialHintsShowWithTheSchemesGlyphsAndHideOnceDone()
        {
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            GameStateModel model = game.m_gameStateManager.GetCurrentModel();
            T_EDB11480.PauseSplash(true); // the splash would otherwise go on to the title
            UICamera.currentScheme = UICamera.ControlScheme.Mouse; // the scheme is the UI camera's, kept from run to run
            try
            {
                // Free roam plus the open tutorial1 command start the walking lesson. Its hint
                // shows keyboard glyphs, and one frame after the scheme changes it shows the
                // controller glyph.
                game.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
                new DawnFlagsListAction { flags = new List<string> { "open", "tutorial1" } }.Do(model);
                var tutorial = Window<T_64B68373>("TutorialWindow");
                UILabel hint = tutorial.m_tutorialUI.m_uiButtonLabel;
                Frames(610); // ten seconds of free roam
                Assert.Equal("Use [W][A][S][D] to walk", hint.text);
                UICamera.currentScheme = UICamera.ControlScheme.Controller;
                Frames(1);
                Assert.Equal("Use [XL] to walk", hint.text);
                UICamera.currentScheme = UICamera.ControlScheme.Mouse;
                Frames(1);

                // Each lesson ends when its input is made: two frames of W finish walking and the
                // camera hint follows. A mouse move plus the interact trigger then lead to the
                // interact lesson.
                Input.Hold(KeyCode.W);
                Frames(2);
                Input.Release(KeyCode.W);
                Frames(320);
                Assert.Equal("Use [MOUSE] to move camera", hint.text);

                Input.SetAxis("Mouse X", 1f);
                Frames(2);
                Input.SetAxis("Mouse X", 0f);
                tutorial.m_interactTriggerHit = true; // as the tutorial's trigger volume does
                Frames(320);
                Assert.Equal(T_64B68373.eCurrentLesson.kInteract, tutorial.m_currentLesson);
                Assert.Equal("Hold down [MOUSEL] and press [S] to interact", hint.text);

                // open tutorial2 switches the hint to the objective lesson within two frames, and
                // ending the story graph closes the tutorial window.
                new DawnFlagsListAction { flags = new List<string> { "open", "tutorial2" } }.Do(model);
                Frames(2);
                Assert.Equal("Press and hold [MOUSER] to view your objective.", hint.text);

                game.m_graphManager.SetNextAndExitCurrent(new ALRALIA._14FDF87F1.T_2EBFC594()); // the story reaches its end
                Frames(2);
                Assert.False(WindowManager.Singleton.IsWindowOpen("TutorialWindow"));
            }
            finally
            {
                // Runs even when an assert fails, so the splash is not left paused for later
                // tests.
                T_EDB11480.PauseSplash(false);
            }
        }

        [Fact]
        public void ScriptCommandsActOnWhatTheyName()
        {
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            GameStateModel model = game.m_gameStateManager.GetCurrentModel();
            // Builds a script command from its words; the first word selects the command and the
            // rest are its arguments.
            Func<string[], DawnFlagsListAction> command = words => new DawnFlagsListAction { flags = words.ToList() };

            command(new[] { "setflag", "E1_DoorOpened", "true" }).Do(model);
            Assert.True(model.GetFlag("E1_DoorOpened"));
            command(new[] { "setflag", "E1_DoorOpened", "maybe" }).Do(model); // not a value: nothing changes
            Assert.True(model.GetFlag("E1_DoorOpened"));

            // A first word that is no command fires an event of that name, with the remaining
            // words joined by a space as its text.
            string fired = null;
            game.m_eventManager.RegisterCallback("doorbell", info => fired = info);
            command(new[] { "doorbell", "rings", "twice" }).Do(model); // no command word: an event with its words
            Assert.Equal("rings twice", fired);

            // open tutorial2 opens the tutorial window, and minorchoice shows the minor indicator
            // on the consequence window.
            command(new[] { "open", "tutorial2" }).Do(model);
            Assert.True(WindowManager.Singleton.IsWindowOpen("TutorialWindow"));
            command(new[] { "minorchoice" }).Do(model);
            Assert.True(Window<T_B6500484>("ConsequenceWindow").m_minorChoice.activeSelf);

            // Intensity is game variable 1, as the sound tests also expect; reading both ids back
            // shows each call reached a different variable.
            new CC_SetGameVariable { gameVarName = "Intensity", gameVarValue = 0.75f }.Started();
            new CC_SetGameVariable { gameVarName = "0", gameVarValue = 0.25f }.Started(); // a number names the variable by id
            CriAtomEx.GetGameVariableInfo(0, out CriAtomEx.GameVariableInfo roomSize);
            CriAtomEx.GetGameVariableInfo(1, out CriAtomEx.GameVariableInfo intensity);
            Assert.Equal(0.25f, roomSize.gameValue);
            Assert.Equal(0.75f, intensity.gameValue);
        }
    }
}
