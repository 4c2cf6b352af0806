/*
 * Finds the playback window on first use and forwards note lists to it. If the lookup returns
 * null, those notes are dropped and the lookup is retried on the next call.
 */
using UnityEngine;
using ALRALIA;
using System.Collections.Generic;

public class T_D9AB79CD
{
	private T_17C5D012 m_playbackWindow;

	public void Start()
	{
		OnLoad();
	}
	
	private void OnLoad()
	{
		
	}

	private void OnExit()
	{
		
	}

	public void Update()
	{
	}

	public void InitPlayback()
	{
		if (m_playbackWindow == null)
		{
			m_playbackWindow = T_E7B3064D.Singleton.GetWindow<T_17C5D012>("PlaybackWindow");
		}
	}

	public void UpdateNotes(List<T_30AB365F> notes)
	{
		InitPlayback();
		if(m_playbackWindow != null)
			m_playbackWindow.UpdateNotes(notes);
	}

}
