/*
 * Loads the story level from its JSON project file and checks how the graph manager walks it. The
 * tests cover entering the scene, running the intro, laying out the door choice in the dialog
 * window, following a pick, auto-completing a lone valid option, and taking the fallback exit when
 * no option is valid. The data object registry is cleared before and after each test, so objects
 * registered in one test are not seen by the next.
 */
using System.Linq;
using ALRALIA._14FDF87F1;
using Xunit;

namespace Game.Tests
{
    /// <summary>The story: the scene's graph loaded from its data file and walked by the graph manager.</summary>
    public class StoryGraphTests : EngineTest
    {
        public StoryGraphTests()
        {
            BRAROTOR.DataObjectRegistry.Clear();
        }

        public override void Dispose()
        {
            BRAROTOR.DataObjectRegistry.Clear();
            base.Dispose();
        }

        /// <summary>Starts the program and switches to the story level (its prototype project file), as the episode window does.</summary>
        private GameManager PlayStory(int talked = 0)
        {
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            // The neighbour flag is set before the level loads; at 1 no door option is valid, so
            // the graph goes to Fallback.
            game.m_gameStateManager.GetCurrentModel().SetValue("E1_TalkedToNeighbour", talked);
            game.m_levelManager.SwitchToLevel(new T_BC4FDA9D { Name = "E1_Story", ProjectFilename = "Data/Story/E1_Story.json" });
            // Waits up to 300 frames for the load, then up to 600 while the intro plays; the
            // asserts after it fail if either limit runs out.
            for (int i = 0; i < 300 && game.m_levelManager.LoadInProgress; i++) Frames(1);
            Frames(2);
            for (int i = 0; i < 600 && game.m_graphManager.CurrentGraphNode.nodeName == "Intro"; i++) Frames(1); // the opening lines
            return game;
        }

        [Fact]
        public void TheStoryEntersTheSceneLaysOutTheChoiceAndFollowsThePick()
        {
            GameManager game = PlayStory();
            var choice = Assert.IsType<T_74A043F9>(game.m_graphManager.CurrentGraphNode);
            Assert.Equal(eGameMode.kDialog, game.m_gameModeManager.CurrentMode);
            var window = WindowManager.Singleton.GetWindow<T_A35DE5E1>("DialogWindow");
            // Empty labels are unused choice slots and are filtered out.
            Assert.Equal(new[] { "WALK AWAY", "OPEN THE DOOR" }, window.m_choiceUI.m_choices.Select(c => c.m_label.text).Where(t => !string.IsNullOrEmpty(t)));

            // Pressing right takes choice index 1 and moves to EndLeave, and every node passed is
            // recorded in order.
            window.ChoiceButtonPressed(eInteractMenu.kRight);
            Frames(2);
            Assert.Same(choice.m_choiceMade, choice.dialogChoice.m_choices[1]); // the option preferring the right slot
            Assert.Equal("EndLeave", game.m_graphManager.CurrentGraphNode.nodeName);
            Assert.Equal(new[] { "SceneEntry", "Intro", "DoorChoice", "EndLeave" }, game.m_graphManager.m_visitedGraphObjects.Select(n => n.nodeName));
        }

        [Fact]
        public void AnAutoCompleteChoiceWithOneOptionLeftTakesItAndLeavesTheSubtitlesUnmarked()
        {
            GameManager game = PlayStory();
            var choice = Assert.IsType<T_74A043F9>(game.m_graphManager.CurrentGraphNode);
            // SetupChoices returns true when auto-complete takes the only valid option itself; the
            // subtitles are then not marked as being under a dialog.
            choice.dialogChoice.autoComplete = true;
            choice.dialogChoice.m_choices[0].conditional = null; // Open stays; Walk away needs E1_TalkedToNeighbour 0
            game.m_gameStateManager.GetCurrentModel().SetValue("E1_TalkedToNeighbour", 1);
            var window = WindowManager.Singleton.GetWindow<T_A35DE5E1>("DialogWindow");
            Assert.True(window.SetupChoices(choice));
            Assert.Same(choice.dialogChoice.m_choices[0], choice.m_choiceMade);
            Assert.False(WindowManager.Singleton.GetWindow<T_2F0DA2D9>("SubtitleWindow").IsUnderDialog);
        }

        [Fact]
        public void AChoiceWithNoValidOptionTakesTheFallbackExit()
        {
            GameManager game = PlayStory(talked: 1);
            Assert.Equal("Fallback", game.m_graphManager.CurrentGraphNode.nodeName);
        }
    }
}
