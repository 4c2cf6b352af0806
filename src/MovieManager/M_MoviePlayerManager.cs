using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace MovieManager
{
    /// <summary>
    /// The movie players that show a movie on the movie window's quad. The window gives them its
    /// material, renderer, foreground fade and parent widget when it wakes; one player is current at
    /// a time. Nothing decodes the movie here: the movie file gives its length in seconds, and a player
    /// (M_MoviePlayer on the parent widget) plays it to its end or until the skip input, then stops,
    /// closes the movie window and tells MovieWindow.OnMovieFinished.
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
        public float m_length;
        public float m_time;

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
            m_length = M_Manager.ReadLength(name);
            m_time = 0f;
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
            if (s_moviePlayerParent != null && s_moviePlayerParent.GetComponent<M_MoviePlayer>() == null)
            {
                s_moviePlayerParent.gameObject.AddComponent<M_MoviePlayer>();
            }
            return true;
        }

        /// <summary>
        /// The movie has ended or was skipped: the player stops, the quad hides, the movie window
        /// closes and then the listeners are told.
        /// </summary>
        public void Finish()
        {
            m_isPlaying = false;
            m_isPaused = false;
            m_movieName = null;
            if (s_renderer != null)
            {
                s_renderer.enabled = false;
            }
            MovieWindow window = s_moviePlayerParent != null ? s_moviePlayerParent.GetComponentInParent<MovieWindow>() : null;
            if (window != null)
            {
                window.CloseWindow();
            }
            if (MovieWindow.OnMovieFinished != null)
            {
                MovieWindow.OnMovieFinished();
            }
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

        /// <summary>
        /// The movie's length in seconds: the first line of its file that is not empty or a # comment.
        /// A movie whose length can't be read plays until skipped.
        /// </summary>
        public static float ReadLength(string name)
        {
            foreach (string line in File.ReadLines(Path.Combine(Application.streamingAssetsPath, name)))
            {
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) ? seconds : float.PositiveInfinity;
            }
            return float.PositiveInfinity;
        }
    }

    /// <summary>
    /// Plays the current movie, one frame at a time, while it plays and is not paused: at its end, or
    /// when the skip input goes down, the movie finishes.
    /// </summary>
    public class M_MoviePlayer : MonoBehaviour
    {
        private void Update()
        {
            M_MoviePlayerManager player = M_MoviePlayerManager.Current();
            if (player == null || !player.m_isPlaying || player.m_isPaused)
            {
                return;
            }
            player.m_time += Time.deltaTime;
            bool skipped = GameManager.Instance != null && GameManager.Instance.m_inputManager.GetInputState(eGameInput.kSkipCutscene, true, true, true) == eInputState.kDown;
            if (skipped || player.m_time >= player.m_length)
            {
                player.Finish();
            }
        }
    }
}
