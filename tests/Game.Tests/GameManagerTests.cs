/*
 * Checks the GameManager and the managers it holds: what exists after startup, pause causes,
 * mode-change listeners, string events and tags. Start builds the first scene and runs one frame
 * before GameManager.Instance is read. Door supplies only a nodeName, which a selection handle
 * uses as the key for its tagged object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GameManagerTests : EngineTest
    {
        private class Door : IModelIDOwner
        {
            public string nodeName => "door";
        }

        private static GameManager Start()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            return GameManager.Instance;
        }

        [Fact]
        public void StartingTheProgramCreatesTheManagerAndItsSubManagers()
        {
            GameManager game = Start();
            Program.Run("show");
            // The match is on the whole line of the object's components in order, so adding or
            // reordering a component on GameManager fails it.
            Assert.Contains("GameManager [GameManager, Output, MouseInput, SteamManager, CriAudioManager, TimelineManager, TimelineRenderer]", Log.ToString());
            Assert.NotNull(game.m_gameModeManager);
            Assert.NotNull(game.m_eventManager);
            Assert.NotNull(game.m_tagManager);
            Assert.Same(game.GetComponent<MouseInput>(), MouseInput.Instance);
            Assert.Equal(eGameMode.kNone, game.m_gameModeManager.CurrentMode);
        }

        [Fact]
        public void EachCauseHoldsThePauseUntilReleasedAndNoneReleasesAll()
        {
            GameManager game = Start();
            // Pause is held per cause. Releasing kPoster leaves kPauseWindow holding it, and only
            // releasing that unpauses. Releasing with kNone clears every cause at once, here
            // kLoading and kPoster together.
            game.PauseGame(true, GameManager.ePauseCause.kPoster, false);
            game.PauseGame(true, GameManager.ePauseCause.kPauseWindow, true);
            game.PauseGame(false, GameManager.ePauseCause.kPoster, false);
            Assert.True(game.Paused);
            game.PauseGame(false, GameManager.ePauseCause.kPauseWindow, false);
            Assert.False(game.Paused);
            game.PauseGame(true, GameManager.ePauseCause.kLoading, false);
            game.PauseGame(true, GameManager.ePauseCause.kPoster, false);
            game.PauseGame(false, GameManager.ePauseCause.kNone, false);
            Assert.False(game.Paused);
        }

        [Fact]
        public void ModeChangesReachTheListenersWithThePreviousMode()
        {
            GameModeManager modes = Start().m_gameModeManager;
            var told = new List<string>();
            // Listeners receive the new mode first and the previous mode second, so each entry
            // reads before>now.
            System.Action<eGameMode, eGameMode> listener = (now, before) => told.Add(before + ">" + now);
            modes.RegisterOnModeChanged(listener);
            modes.RegisterOnModeReEnter(mode => told.Add("again " + mode));
            modes.SetMode(eGameMode.kFreeRoam);
            modes.SetMode(eGameMode.kDialog);
            modes.SetModeToPrevious();
            // After SetModeToPrevious the mode is already kFreeRoam, so setting it again fires the
            // re-enter callback rather than the change listener.
            modes.SetMode(eGameMode.kFreeRoam);
            modes.UnregisterOnModeChanged(listener);
            modes.SetMode(eGameMode.kCutscene);
            Assert.Equal(new[] { "kNone>kFreeRoam", "kFreeRoam>kDialog", "kDialog>kFreeRoam", "again kFreeRoam" }, told);
            // After unregistering, the switch to kCutscene adds no entry, yet PreviousMode still
            // becomes kFreeRoam, so unregistering only stops the notification.
            Assert.Equal(eGameMode.kFreeRoam, modes.PreviousMode);
        }

        [Fact]
        public void StringEventsReachOnlyTheCallbacksRegisteredForThem()
        {
            EventManager events = Start().m_eventManager;
            var heard = new List<string>();
            // The callback is kept in a variable so that RemoveCallback can be given the same
            // delegate. "unknown" has no callbacks, so firing it adds nothing.
            EventManager.EventCallback toggle = info => heard.Add("toggle " + info);
            events.RegisterCallback("toggle", toggle);
            events.RegisterCallback("blend", info => heard.Add("blend " + info));
            events.FireCallbacks("toggle", "on");
            events.FireCallbacks("unknown", "x");
            events.RemoveCallback("toggle", toggle);
            events.FireCallbacks("toggle", "off");
            events.FireCallbacks("blend", "0.5");
            Assert.Equal(new[] { "toggle on", "blend 0.5" }, heard);
        }

        [Fact]
        public void TagManagerLinksARequestMadeBeforeTheTagRegistered()
        {
            TagManager tags = Start().m_tagManager;
            var handle = new ObjectSelectionHandle();
            var door = new Door();
            // GetTag returns null before the tag exists but keeps the request on the handle.
            // Activating the TaggedObject later fills handle.m_taggedObjects[door].
            Assert.Null(tags.GetTag(handle, door, "FrontDoor"));

            var tagged = new GameObject("Door");
            // The object is created inactive and gets its friendly name before activation, so it
            // registers under that name.
            tagged.SetActive(false);
            tagged.AddComponent<TaggedObject>().m_friendlyName = "FrontDoor";
            tagged.SetActive(true);

            Assert.Same(tagged, handle.m_taggedObjects[door]);
            Assert.Same(tagged.GetComponent<TaggedObject>(), tags.GetTag(handle, door, "FrontDoor"));
            Assert.Single(tags.GetTagsFromPrefix("Front"));
            // Once the object is destroyed, even the prefix query that found it returns nothing,
            // so destroying the object removes its tag.
            Object.DestroyImmediate(tagged);
            Assert.Empty(tags.GetTagsFromPrefix(""));
        }
    }
}
