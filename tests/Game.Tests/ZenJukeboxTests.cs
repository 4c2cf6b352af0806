/*
 * Tests for the jukebox window's zen mode. They drive the game through Program.Run key and click
 * commands, then step frames until the expected song plays or 300 frames have passed. Each test
 * then checks the loaded level, the story graph node, the game mode flag and which songs are
 * playing. The first test follows the whole path: a playlist is built, the jukebox level loads,
 * play continues through a pause, the next song starts on resume, and leaving returns to the
 * playlist window with no exception logged.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The jukebox's zen moment: Start loads the jukebox level and plays the playlist in its order, the
    /// music follows the pause, and leaving goes back to the playlist.</summary>
    public class ZenJukeboxTests : EngineTest
    {
        /// <summary>
        /// Jukebox is the scene path prefix for the window's playlist controls, to which each click
        /// command appends a button's path.
        /// </summary>
        private const string Jukebox = "UIRoot(Clone)/Camera/JukeboxWindow/Playlist/";

        /// <summary>
        /// Playing asks the audio manager whether the song is sounding in the E1_MIXTAPE category,
        /// using the same fixed play parameters each time.
        /// </summary>
        private static bool Playing(string song) => CriAudioManager.Singleton.isSoundPlaying(
            new CriAudioManager.CriPlayParams(song, CriAudioManager.E1_MIXTAPE, null, CriAudioManager.ePriorityLevel.High, 1f, 0, 1f, false));

        [Fact]
        public void StartPlaysThePlaylistInOrderInTheJukeboxLevelFollowingThePauseUntilLeft()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            WindowManager.Singleton.OpenWindow("JukeboxWindow", false);
            Engine.Frame();
            // The keys and clicks choose songs and confirm them, leaving a playlist that, as the
            // asserts below show, plays Song_02 first and then Song_01.
            foreach (string line in new[] { "key Return", "click " + Jukebox + "Options/Done", "key DownArrow", "key Return",
                                            "key UpArrow", "click " + Jukebox + "Options/Done", "click " + Jukebox + "Options/Start" })
                Program.Run(line);
            GameManager game = GameManager.Instance;
            // The level loads over several frames, so the test waits for the first song with a cap
            // of 300 frames.
            for (int i = 0; i < 300 && !Playing("Song_02"); i++) Engine.Frame();

            Assert.Equal("ZenJuke_Price_House", game.m_levelManager.GetFirstLoadedScene().nodeName);
            Assert.IsType<_1C948E24B._14FDF87F1.T_20C23D>(game.m_graphManager.CurrentGraphNode);
            Assert.True(game.m_gameModeManager.zenJukeboxMode);
            // Only the first song of the playlist plays at the start, not the next one as well.
            Assert.False(Playing("Song_01"));
            Program.Run("frames 45");
            WindowManager.Singleton.OpenWindow("PauseWindow");  // in video mode the game's own keys open no pause
            Program.Run("frames 1");
            Assert.True(game.Paused);
            Program.Run("frames 120");
            // The song is still playing after 120 paused frames.
            Assert.True(Playing("Song_02"));
            Program.Run("click UIRoot(Clone)/Camera/PauseWindow/Buttons/Resume");
            Program.Run("frames 60");
            Assert.False(Playing("Song_02"));
            // Once the game is resumed, the first song ends within 60 frames and the second in the
            // playlist starts.
            Assert.True(Playing("Song_01"));                // the next song in the playlist

            Program.Run("key Space");                       // leaving the zen moment
            Program.Run("frames 5");
            Assert.False(Playing("Song_01"));
            Assert.Null(game.m_levelManager.CurrentLoadedLevel);
            Assert.False(game.m_gameModeManager.zenJukeboxMode);
            Assert.True(WindowManager.Singleton.IsWindowOpen("JukeboxWindow"));
            // Leaving unloads the level, clears zen mode, stops the music and shows the jukebox
            // window's playlist again.
            Assert.True(WindowManager.Singleton.GetWindow<JukeboxWindow>("JukeboxWindow").m_playlist.gameObject.activeSelf);
            Assert.DoesNotContain("Exception", Log.ToString());  // the story loop went on after the level was left
        }

        [Fact]
        public void StartIsOfferedOnlyForASongAndALeavePressWhileTheLevelLoadsIsIgnored()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            WindowManager.Singleton.OpenWindow("JukeboxWindow", false);
            Engine.Frame();
            // With no song chosen, clicking Start throws ArgumentException.
            Assert.Throws<System.ArgumentException>(() => Program.Run("click " + Jukebox + "Options/Start"));
            Program.Run("key Return");
            Program.Run("click " + Jukebox + "Options/Done");
            Program.Run("click " + Jukebox + "Options/Start");
            // Space is pressed at once after Start, while the level is still loading.
            Program.Run("key Space");
            for (int i = 0; i < 300 && !Playing("Song_01"); i++) Engine.Frame();

            Assert.True(Playing("Song_01"));
            Assert.True(GameManager.Instance.m_gameModeManager.zenJukeboxMode);
            // The press had no effect: the level is still loaded, zen mode is on and the song
            // plays.
            Assert.NotNull(GameManager.Instance.m_levelManager.CurrentLoadedLevel);
        }
    }
}
