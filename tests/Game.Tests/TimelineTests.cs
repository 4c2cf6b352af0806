/*
 * Starts the game, loads E1_Level1 and checks that its intro sequence drives checkpoints, a scene
 * object's position and the graph node from the global timeline clock. StartLevel builds the first
 * scene, marks save data as loaded, switches to the level and steps frames until loading ends.
 * Find then searches that level's first scene project for a data object by its uniqueId. Dispose
 * clears the static data object registry after each test.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Timelines, sequences, keyframes, scene objects and behaviours.</summary>
    public class TimelineTests : EngineTest
    {
        public override void Dispose()
        {
            // The registry is reached statically, so it is cleared here, before the base teardown,
            // to keep its contents from outliving this test instance.
            BRAROTOR.DataObjectRegistry.Clear();
            base.Dispose();
        }

        /// <summary>The start, the game state loaded, and E1_Level1 loaded and playing.</summary>
        internal static T_BC4FDA9D StartLevel()
        {
            Program.BuildFirstScene();
            Frames(5);
            GameManager game = GameManager.Instance;
            // Save data is marked loaded, and two frames run, before the level is looked up by
            // name.
            game.m_gameDataManager.SaveDataLoaded();
            Frames(2);
            T_BC4FDA9D level = game.m_gameDataManager.GetLevel("E1_Level1");
            game.m_levelManager.SwitchToLevel(level);
            // Steps one frame at a time while a load runs or no level is loaded yet, capped at 600
            // frames; the assert after the loop fails the test if the cap is hit with a load still
            // in progress.
            for (int i = 0; i < 600 && (game.m_levelManager.LoadInProgress || game.m_levelManager.CurrentLoadedLevel == null); i++)
            {
                Frames(1);
            }
            Assert.False(game.m_levelManager.LoadInProgress);
            Frames(1);
            return level;
        }

        internal static T Find<T>(T_BC4FDA9D level, string id) where T : BRAROTOR.HierarchicalDataObject
        {
            var found = new System.Collections.Generic.List<T>();
            // Only m_sceneProjects[0] is searched; List.Find returns null when no object has the
            // id, and the first match in traversal order when several do.
            level.m_sceneProjects[0].GetChildrenOfTypeRecursively(found);
            return found.Find(o => o.uniqueId == id);
        }

        [Fact]
        public void TheLevelsIntroSequencePlaysItsEventsAsTheClockCrossesThemAndItsEndMarkerLeavesTheNode()
        {
            T_BC4FDA9D level = StartLevel();
            GameManager game = GameManager.Instance;
            var player = Find<BRAROTOR.T_4B84CB26>(level, "e1-player");
            Assert.Equal("Intro", game.m_graphManager.CurrentGraphNode.nodeName);
            // The clock is read through GetTimeline(null) and must still be near zero as the level
            // starts.
            float start = TimelineManager.GetTimeline(null).CurrentTime;
            Assert.True(start < 0.1f);
            Assert.False(game.m_gameStateManager.CurrentModelHasCheckpoint("E1_S01_A"));

            Frames(36);
            Assert.True(game.m_gameStateManager.CurrentModelHasCheckpoint("E1_S01_A"));
            Assert.Equal(Vector3.zero, player.localPosition);

            // After 96 frames in all, the clock lies between 1 and 2 and the player's x is half of
            // it, e.g. a time of 1.6 gives (0.8, 3, 0).
            Frames(60);
            float time = TimelineManager.GetTimeline(null).CurrentTime;
            Assert.InRange(time, 1f, 2f);
            Assert.Equal(new Vector3(time / 2f, 3f, 0f), player.localPosition);
            // Takes the first event on the player in the e1-intro sequence; the `as` cast yields
            // null if that event has another type.
            var walk = Find<ALRALIA.T_58A5E6E2>(level, "e1-intro").timelineEventsPerSceneObject[player][0] as BRAROTOR.T_7EEB648C;
            Assert.Equal(17u, walk.keyedProperties[0].GenClassID); // found in the global schema shipped with the data, as the generated setters number it

            Frames(120);
            Assert.Equal("End", game.m_graphManager.CurrentGraphNode.nodeName);
        }
    }
}
