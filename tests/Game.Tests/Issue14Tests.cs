using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The jukebox's playlist, the movie window and the sound events that ride on the timeline.</summary>
    public class Issue14Tests : EngineTest
    {
        private const string Jukebox = "UIRoot(Clone)/Camera/JukeboxWindow/Playlist/";

        private static T_B8E82201 OpenJukebox()
        {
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
            Assert.Equal("Song2,Song1", WelteVex.ReadString("ZenPlaylist", ""));

            playlist = OpenJukebox();
            Assert.Equal(new[] { "Second Song", "First Song" }, Songs(playlist));
            Program.Run("click " + Jukebox + "Options/Select");  // on PC, Remove shows for a picked-up song
            Program.Run("click " + Jukebox + "Options/Remove");
            Assert.Equal(new[] { "First Song" }, Songs(playlist));
            Program.Run("click " + Jukebox + "Options/Back");
            Assert.Equal("Song1", WelteVex.ReadString("ZenPlaylist", ""));
        }
    }
}
