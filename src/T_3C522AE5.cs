/*
 * Plays light shows timed by beat data. Start parses each beat asset into a list of pulse tracks
 * per song and turns every light off. Update then advances the song time and switches each light
 * set on or off from the matching track. The per-frame step is published in s_deltaLightTime and
 * is zero while the game is paused, so the song clock and the light fades (which read it) freeze
 * together. Awake registers the component as s_instance so other code can call StartSong.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_3C522AE5 : MonoBehaviour {

	public T_96B990D4 m_allLights;
	public T_96B990D4[] m_sets;
	public TextAsset[] m_beatAssets;
	public bool m_loop = false;

	
	private List<T_B479CAF0>[] m_songs;
	
	private int m_activeSongIndex;
	
	private float m_songTime = 0;
	private float m_songLength = 0;
	private float[] m_songLengths;
	
	/// <summary>
	/// The data is a stream of floats: a track count, then for each track a pulse count and its
	/// pulses. Even-numbered pulses are absolute start times and odd-numbered ones are durations,
	/// so the song length becomes the latest start plus duration. For example, pulses 1.0, 0.5 end
	/// at 1.5.
	/// </summary>
	public void Read ( List<T_B479CAF0> tracks, byte[] data)
	{
		T_E4B0F715 reader = new T_E4B0F715();
		reader.Setup ( data, 0);
		
		// Counts are stored as floats and truncated to int.
		int num = (int)reader.ReadFloat();
		
		// Reset once per song, so the song length is the latest end over all its tracks.
		m_songLength =0;
		
		for (int i = 0; i < num; i++)
		{
			T_B479CAF0 track = new T_B479CAF0();
			tracks.Add(track);
			
			int pulsesCount = (int)reader.ReadFloat();
			track.m_pulses = new List<float>( pulsesCount);
			
			float lastTime = 0;
			for (int j = 0; j < (int)pulsesCount; j++)
			{
				float pulse = reader.ReadFloat();
				
				if (j % 2 == 0) {
					lastTime = pulse;
				}else{
					lastTime += pulse;

					if ( lastTime > m_songLength)
					{
						m_songLength = lastTime;
					}
				}				
				track.m_pulses.Add (pulse);
			}

			track.Initialize();
		}
	}
	
	/// <summary>
	/// Rewinds the song clock and calls Initialize on each track, which moves the track back before
	/// its first pulse.
	/// </summary>
	public void StartSong(int songIndex)
	{
		m_activeSongIndex = songIndex;
		m_songTime = 0;
		
		for( int i=0; i< m_songs[m_activeSongIndex].Count; i++)
		{
			if ( m_songs[m_activeSongIndex][i] != null)
			{
				m_songs[m_activeSongIndex][i].Initialize();
			}
		}
		
	}
	
	public int ActiveSongIndex
	{
		get {
			return m_activeSongIndex;
		}
		
		private set {		
		}
	}

	/// <summary>
	/// The songs loaded from the beat assets; none before Start has read them.
	/// </summary>
	public int NumSongs
	{
		get { return m_songs != null ? m_songs.Length : 0; }
	}

	public static T_3C522AE5 s_instance;

	private void Awake()
	{
		s_instance = this;
	}

	private void OnDestroy()
	{
		s_instance = null;
	}
	
	private void Start()
	{
		if ( m_beatAssets != null)
		{
			// Each asset gets its own list; a null asset leaves an empty list and a length of 0.
			m_songs = new List<T_B479CAF0>[ m_beatAssets.Length];
			m_songLengths = new float[ m_beatAssets.Length];
			for ( int j=0; j< m_songs.Length; j++)
			{
				List<T_B479CAF0> dataSongs = new List<T_B479CAF0>();
				m_songs[j] = dataSongs;
				if ( m_beatAssets[j] != null)
				{
					Read( dataSongs, m_beatAssets[j].bytes);
					// m_songLength still holds the value Read computed for this asset.
					m_songLengths[j] = m_songLength;
					
					for( int i=0; i< dataSongs.Count; i++)
					{
						if ( dataSongs[i] != null)
						{
							dataSongs[i].Initialize();
						}
					}
				}
				else
				{
					T_EF48DC26.ErrorMsg("LightShowManager.Start() - m_beatAssets[" + j + "] is null.");
				}
			}

			// Every light starts off, so the first pulses fade the lights in.
			for (int i = 0; i < m_allLights.m_lights.Length; i++)
			{
				if (m_allLights.m_lights[i] != null)
				{
					m_allLights.m_lights[i].TurnOffImmediately();
				}
			}
		}
		else
		{
			T_EF48DC26.ErrorMsg("LightShowManager.Start() - no beat assets.");
		}
	}

	public static float s_deltaLightTime = 1f / 60f;

	private void Update()
	{
		s_deltaLightTime = Time.deltaTime;
		if (TheGame.Instance != null && TheGame.Instance.Paused)
		{
			s_deltaLightTime = 0f;
		}

		// A negative index skips playback.
		if (m_activeSongIndex >= 0)
		{
			m_songTime += s_deltaLightTime;
			
			if ( m_loop)
			{
				// With looping on, passing the song length restarts the song from time 0.
				if ( m_songTime > m_songLengths[ m_activeSongIndex])
				{
					StartSong( m_activeSongIndex);
				}
			}
			
			List<T_B479CAF0> tracks = m_songs[ m_activeSongIndex];
			for( int i=0; i< tracks.Count; i++)
			{
				if ( tracks[i] != null)
				{
					// Track i drives light set i, so m_sets needs an entry for every track index.
					bool ret = tracks[i].Update( m_songTime);
					
					if ( m_sets[i] != null)
					{
						m_sets[i].SetEnabled( ret);
					}
				}
			}
		}
	}
}
