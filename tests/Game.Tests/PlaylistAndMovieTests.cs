/*
 * Covers the jukebox playlist, the movie window and two components driven by the timeline. The
 * playlist test edits the list with keys and clicks, checks both the list in memory and the
 * comma-separated string saved under ZenPlaylist, then reopens the window to show the list
 * restored. The movie tests cache the movie window and hook OnMovieFinished to record the game
 * mode when a movie ends. The last two tests add a TimelineManager and feed play states and times
 * to it directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The jukebox's playlist, the movie window and the sound events that ride on the timeline.</summary>
    public class PlaylistAndMovieTests : EngineTest
    {
        /// <summary>
        /// This is the path prefix of the playlist's buttons under the UI root, used to build click
        /// commands.
        /// </summary>
        private const string Jukebox = "UIRoot(Clone)/Camera/JukeboxWindow/Playlist/";

        private static T_B8E82201 OpenJukebox()
        {
            // One frame after opening lets the window set up before its playlist is read.
            WindowManager.Singleton.OpenWindow("JukeboxWindow", false);
            Engine.Frame();
            return WindowManager.Singleton.GetWindow<JukeboxWindow>("JukeboxWindow").m_playlist;
        }

        private static string[] Songs(T_B8E82201 playlist) => playlist.Playlist.Select(song => song.Song.songName).ToArray();

        [Fact]
        public void ThePlaylistAddsMovesAndRemovesSongsAndIsSavedAndRestored()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            T_B8E82201 playlist = OpenJukebox();
            Assert.Empty(playlist.Playlist);
            Program.Run("key Return");                       // the first song joins and is picked up
            Program.Run("click " + Jukebox + "Options/Done");
            Program.Run("key DownArrow");
            Program.Run("key Return");                       // the second song joins at the end
            Program.Run("key UpArrow");                      // and moves up a place
            Program.Run("click " + Jukebox + "Options/Done");
            Assert.Equal(new[] { "Second Song", "First Song" }, Songs(playlist));
            Program.Run("click " + Jukebox + "Options/Back");
            // The saved string lists song IDs rather than names, in playlist order: Second Song is
            // saved as Song2.
            Assert.Equal("Song2,Song1", WelteVex.ReadString("ZenPlaylist", ""));

            // Reopening reads the saved string back, so the order survives the window being
            // closed.
            playlist = OpenJukebox();
            Assert.Equal(new[] { "Second Song", "First Song" }, Songs(playlist));
            Program.Run("click " + Jukebox + "Options/Select");  // on PC, Remove shows for a picked-up song
            Program.Run("click " + Jukebox + "Options/Remove");
            Assert.Equal(new[] { "First Song" }, Songs(playlist));
            Program.Run("click " + Jukebox + "Options/Back");
            Assert.Equal("Song1", WelteVex.ReadString("ZenPlaylist", ""));
        }

        private static MovieWindow CacheMovieWindow(System.Collections.Generic.List<string> finished)
        {
            Program.BuildFirstScene();
            Engine.Frame();
            WindowManager.Singleton.CacheWindow("MovieWindow");
            // The callback records the game mode at the moment a movie finishes. After a full
            // playback that mode is back to the one before the movie.
            MovieWindow.OnMovieFinished = () => finished.Add(GameManager.Instance.m_gameModeManager.CurrentMode.ToString());
            return WindowManager.Singleton.GetWindow<MovieWindow>("MovieWindow");
        }

        [Fact]
        public void TheMovieWindowPlaysAMovieToItsEndAndCloses()
        {
            var finished = new System.Collections.Generic.List<string>();
            MovieWindow window = CacheMovieWindow(finished);
            eGameMode before = GameManager.Instance.m_gameModeManager.CurrentMode;
            // Playing switches the mode to kVideo and enables the renderer. The movie ends between
            // 110 and 125 frames, after which the window has closed, the renderer is off and the
            // callback has run once.
            window.PlayMovie("E1.usm");
            Assert.True(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            Assert.Equal(eGameMode.kVideo, GameManager.Instance.m_gameModeManager.CurrentMode);
            Assert.True(window.m_renderer.enabled);
            Program.Run("frames 110");
            Assert.True(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            Program.Run("frames 15");
            Assert.False(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            Assert.False(window.m_renderer.enabled);
            Assert.Equal(new[] { before.ToString() }, finished);
        }

        [Fact]
        public void AMovieIsSkippedHoldsWhilePausedAndAMissingOneNeverOpens()
        {
            var finished = new System.Collections.Generic.List<string>();
            MovieWindow window = CacheMovieWindow(finished);
            // A missing movie neither opens the window nor changes the mode, and it adds no entry
            // to the finished list.
            window.PlayMovie("Missing.usm");
            Assert.False(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            Assert.NotEqual(eGameMode.kVideo, GameManager.Instance.m_gameModeManager.CurrentMode);

            window.PlayMovie("E1.usm");
            // With input refused, the window is still open after 150 frames, longer than the other
            // test's movie took to close.
            window.AcceptingInput = false;
            Program.Run("frames 150");
            Assert.True(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            window.AcceptingInput = true;
            Program.Run("frames 60");
            // Once input is accepted again, Space ends the movie and closes the window, and the
            // callback has run exactly once.
            Program.Run("key Space");
            Assert.False(WindowManager.Singleton.IsWindowOpen("MovieWindow"));
            Assert.Single(finished);
        }

        private static void StartWithTimelines()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            new GameObject("Timelines").AddComponent<TimelineManager>();
        }

        [Fact]
        public void TheSpatialBlendEventBlendsItsEmitterOverMainTimelineTime()
        {
            StartWithTimelines();
            var go = new GameObject("Rain");
            // The object is inactive while the emitter is added, so its cue name is set before the
            // object is enabled.
            go.SetActive(false);
            var emitter = go.AddComponent<CriAudioEmitter>();
            emitter.m_cueName = "Ambience_Rain";
            go.SetActive(true);
            new GameObject("Blend").AddComponent<T_9D6BD594>().transform.SetParent(go.transform, false);
            Frames(1);
            EventManager events = GameManager.Instance.m_eventManager;
            // The wind event names another cue and leaves this emitter alone. The rain event
            // matches the cue Ambience_Rain without regard to case, and with a duration of 0 it
            // sets the blend to 1 at once.
            events.FireCallbacks("spatialblend", "Ambience_Wind 2 0");
            events.FireCallbacks("spatialblend", "ambience_rain 0 0");
            TimelineManager.UpdateTimelines(TimelineGamePlayState.Play, 1f);
            Frames(1);
            Assert.Equal(1f, emitter.m_spatialBlend);

            // This event is fired at main time 1 with a duration of 2. At time 2 the blend is
            // halfway at 0.5, and by 3.5 it has reached 0.
            events.FireCallbacks("spatialblend", "ambience_rain 2 0");
            TimelineManager.UpdateTimelines(TimelineGamePlayState.Play, 2f);
            Frames(1);
            Assert.Equal(0.5f, emitter.m_spatialBlend, 3);
            TimelineManager.UpdateTimelines(TimelineGamePlayState.Play, 3.5f);
            Frames(1);
            Assert.Equal(0f, emitter.m_spatialBlend);
        }

        [Fact]
        public void AMovieTexturePlaysWithTheMainTimelineAndAltVStopsIt()
        {
            StartWithTimelines();
            var movie = new MovieTexture();
            var screen = new GameObject("Screen");
            screen.AddComponent<MeshRenderer>().material.mainTexture = movie;
            screen.AddComponent<T_BD73AAED>();
            // Pause holds the movie texture still and Play starts it, both through the main
            // timeline's play state.
            TimelineManager.UpdateTimelines(TimelineGamePlayState.Pause);
            Frames(2);
            Assert.False(movie.isPlaying);
            TimelineManager.UpdateTimelines(TimelineGamePlayState.Play);
            Frames(1);
            Assert.True(movie.isPlaying);

            GameManager.Instance.PauseGame(true, GameManager.ePauseCause.kPauseWindow, false);
            // With the game paused and Alt held, V leaves the movie stopped. Unpausing then plays
            // it again with the timeline.
            Input.Hold(KeyCode.LeftAlt);
            Input.Press(KeyCode.V);
            Frames(3);
            Input.Release(KeyCode.LeftAlt);
            Assert.False(movie.isPlaying);
            GameManager.Instance.PauseGame(false, GameManager.ePauseCause.kPauseWindow, false);
            Frames(1);
            Assert.True(movie.isPlaying);
        }
    }
}
