using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MovieManager
{
    /// <summary>
    /// The movie players that show a movie on the movie window's quad. The window gives them its
    /// material, renderer, foreground fade and parent widget when it wakes; one player is current at
    /// a time. Nothing decodes the movie here: a player plays (or is paused) from PlayQuad until it is
    /// reset.
    /// </summary>
    public class M_MoviePlayerManager
    {
        public static Material s_movieMaterial;
        public static MeshRenderer s_renderer;
        public static TweenColor s_foregroundTween;
        public static UIWidget s_moviePlayerParent;

        private static readonly List<M_MoviePlayerManager> s_players = new List<M_MoviePlayerManager>();
        private static M_MoviePlayerManager s_current;

        public string m_movieName;
        public bool m_isPlaying;
        public bool m_isPaused;
        public bool m_blurBackground;

        /// <summary>
        /// Makes a player that is not playing the current one, making a new player when all play.
        /// </summary>
        public static M_MoviePlayerManager GetFreeManager()
        {
            s_current = s_players.Find(player => !player.m_isPlaying);
            if (s_current == null)
            {
                s_current = new M_MoviePlayerManager();
                s_players.Add(s_current);
            }
            return s_current;
        }

        public static M_MoviePlayerManager Current()
        {
            return s_current;
        }

        /// <summary>
        /// Starts the named movie on the quad, the foreground fading over fadeTime seconds; false
        /// (and nothing plays) when the movie file is not there.
        /// </summary>
        public bool PlayQuad(string name, bool blurBackground, float fadeTime)
        {
            if (!M_Manager.FileExists(name))
            {
                return false;
            }
            m_movieName = name;
            m_blurBackground = blurBackground;
            m_isPlaying = true;
            m_isPaused = false;
            if (s_renderer != null)
            {
                s_renderer.enabled = true;
            }
            if (s_foregroundTween != null)
            {
                s_foregroundTween.duration = fadeTime;
                s_foregroundTween.ResetToBeginning();
                s_foregroundTween.enabled = true;
            }
            return true;
        }

        public void PauseQuad(bool pause)
        {
            m_isPaused = m_isPlaying && pause;
        }

        /// <summary>
        /// Stops every player and hides the quad.
        /// </summary>
        public static void ResetManager()
        {
            for (int i = 0; i < s_players.Count; i++)
            {
                s_players[i].m_isPlaying = false;
                s_players[i].m_isPaused = false;
                s_players[i].m_movieName = null;
            }
            s_current = null;
            if (s_renderer != null)
            {
                s_renderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// The movie files: they ship under the streaming assets, by file name.
    /// </summary>
    public static class M_Manager
    {
        public static bool FileExists(string name)
        {
            return !string.IsNullOrEmpty(name) && File.Exists(Path.Combine(Application.streamingAssetsPath, name));
        }
    }
}
