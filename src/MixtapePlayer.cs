/*
 * Plays a list of cues in an endless loop through the T_E8819104 singleton, with the game put in
 * video mode. Start calls loadAll for three named sets, copies the list and plays the first song.
 * Update starts the next song whenever the current voice is gone, and pauses or resumes it along
 * with the game. Stop clears the list and unloads everything.
 */
using UnityEngine;
using System.Collections.Generic;


public class MixtapePlayer
{
    private int m_songIndex;
    private T_E8819104.CriPlayParams m_playParams;
    private T_E8819104.PlayBackToken m_soundHandle;
    private uint m_voiceId;
    private bool m_playing;

    private List<_1C948E24B.BacktalkCue> m_songs = new List<_1C948E24B.BacktalkCue>();

    public void Start(List<_1C948E24B.BacktalkCue> songs)
    {
        if (T_E8819104.Singleton)
        {
            T_E8819104.Singleton.PauseAllSounds(false, false);
            T_E8819104.Singleton.loadAll("E1Mixtape");
            T_E8819104.Singleton.loadAll("E2Mixtape");
            T_E8819104.Singleton.loadAll("E3Mixtape");
        }
        m_playing = true;
        T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kVideo);
        m_songs.Clear();

        m_songs.AddRange(songs);

        // Starting at -1 makes PlayNextSong's increment land on index 0.
        m_songIndex = -1;
        PlayNextSong();

    }

    public void PlayNextSong()
    {
        m_songIndex++;
        // Wraps after the last song; with 3 songs, index 3 becomes 0.
        if (m_songIndex == m_songs.Count)
        {
            m_songIndex = 0;
        }

        m_playParams = new T_E8819104.CriPlayParams(m_songs[m_songIndex].cueName, m_songs[m_songIndex].sheetName, null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false);
        // The returned voice id is kept for the later GetVoice, pause and unpause calls.
        m_voiceId = T_E8819104.Singleton.PlaySound(m_playParams, ref m_soundHandle, m_voiceId);
    }

    public void Update()
    {
        if (m_playing && !T_A6E913D1.Instance.Paused)
        {
            if (m_soundHandle == null || m_soundHandle.GetVoice(m_voiceId) == null)
            {
                PlayNextSong();
            }
            else if (m_soundHandle.GetVoice(m_voiceId).isPaused())
            {
                T_E8819104.Singleton.UnpauseSound(ref m_soundHandle, m_voiceId);
            }
        }
        else if (T_A6E913D1.Instance.Paused)
        {
            T_E8819104.Singleton.PauseSound(ref m_soundHandle, m_voiceId);
        }
    }

    public void Stop()
    {
        m_songs.Clear();
        m_playing = false;
        if (T_E8819104.Singleton)
        {
            T_E8819104.Singleton.unloadAll();
            T_E8819104.Singleton.UnpauseAllSounds();
        }

    }
}
