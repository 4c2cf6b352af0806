/*
 * Plays the story level through the engine up to the duel behind the door and checks how it ends:
 * one right and one wrong answer reach EndLost with the game-state values counted, and a skip on
 * the last retort ends the duel before the next level loads.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The duel's end: an undecided duel is ended and counted, a skipped end still ends the duel.</summary>
    public class DuelEndTests : EngineTest
    {
        /// <summary>
        /// These preference fields are static and outlive the test, so they go back to unset here.
        /// </summary>
        public override void Dispose()
        {
            WelteVex.s_prefsInitialized = false;
            WelteVex.onPrefsInitialized = null;
            base.Dispose();
        }

        /// <summary>Starts the program and plays the story level to the door, then opens it: the neighbour talks back.</summary>
        private static GameManager PlayToTheDuel()
        {
            Program.BuildFirstScene();
            Frames(2);
            GameManager game = GameManager.Instance;
            game.m_levelManager.SwitchToLevel(new T_BC4FDA9D { Name = "E1_Story", ProjectFilename = "Data/Story/E1_Story.json" });
            // Loading spans frames; the loop allows up to 300 of them before waiting on the graph.
            for (int i = 0; i < 300 && game.m_levelManager.LoadInProgress; i++) Frames(1);
            WaitFor(() => Node == "DoorChoice");
            Input.Press(KeyCode.A);
            WaitFor(() => Node == "BTRound1");
            return game;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Gives the condition up to 1200 frames and then asserts it, so a graph that never
            // reaches the node fails the test instead of hanging it.
            for (int i = 0; i < 1200 && !condition(); i++) Frames(1);
            Assert.True(condition());
        }

        /// <summary>
        /// Null while the graph has no current node, so node comparisons stay false until one
        /// starts.
        /// </summary>
        private static string Node => GameManager.Instance.m_graphManager.CurrentGraphNode?.nodeName;

        [Fact]
        public void AnUndecidedDuelEndsAtItsEndAndIsCounted()
        {
            GameManager game = PlayToTheDuel();
            Input.Press(KeyCode.A); // right
            WaitFor(() => Node == "BTRound2");
            Input.Press(KeyCode.D); // wrong: one point of two, one lost of two
            WaitFor(() => Node == "EndLost");
            Assert.False(game.m_backtalkManager.InBacktalk);
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("Neighbour", 0f));
            Assert.Equal(1f, game.m_gameStateManager.GetFloatValue("i32_Tbacktalk", 0f));
        }

        [Fact]
        public void SkippingTheLastRetortStillEndsTheDuelAndTheLevelLoadsOnce()
        {
            GameManager game = PlayToTheDuel();
            Input.Press(KeyCode.A);
            WaitFor(() => Node == "BTRound2");
            Input.Press(KeyCode.A); // won
            // The skip is sent once the retort has a next node to move on to.
            WaitFor(() => Node == "BTRetort2" && game.m_graphManager.NextNode != null);
            game.m_graphManager.SkipPressed();
            Assert.False(game.m_backtalkManager.InBacktalk);
            WaitFor(() => game.m_levelManager.CurrentLoadedLevel?.Name == "E1_Level1" && !game.m_levelManager.LoadInProgress);
            // 300 further frames give any repeated load time to run before the visited nodes are
            // checked against exactly three names.
            Frames(300);
            Assert.Equal(new[] { "SceneEntry", "Intro", "End" }, game.m_graphManager.m_visitedGraphObjects.ConvertAll(n => n.nodeName));
        }
    }
}
