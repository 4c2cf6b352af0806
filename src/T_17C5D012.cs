/*
 * Shows joined notes on standalone builds and shows the game version only while the quote key is
 * held. Awake clears both labels, so they stay empty until notes arrive or the key is pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using ALRALIA;

public class T_17C5D012 : T_A67E7A0
{
	public UILabel m_note = null;
	public UILabel m_versionNumber = null;

	public GameObject m_surroundView = null;
	string m_currentVersion = string.Empty;

	public override void Awake()
	{
		base.Awake();
		m_note.text = string.Empty;
		m_versionNumber.text = string.Empty;
		m_currentVersion = T_A6E913D1.GAME_VERSION;
	}

	public void Update()
	{
		if (T_7642E9D5.s_instance.GetKeyDown(KeyCode.Quote))
		{
			m_versionNumber.text = m_currentVersion;
		}
		else if (T_7642E9D5.s_instance.GetKeyUp(KeyCode.Quote))
		{
			m_versionNumber.text = string.Empty;
		}
	}

	public void UpdateNotes(List<T_30AB365F> notes)
	{
		if (T_A6E913D1.Instance.m_buildTarget == T_A6E913D1.eBuildTarget.kStandaloneGame)
		{
			
			// Only standalone builds open the window. On any other target the notes are ignored.
			OpenWindow(false);

			if(notes != null && notes.Count > 0)
			{
				string results = string.Empty;
				// Each note gets three trailing spaces, so notes "A" and "B" become "A   B   ".
				notes.ForEach(a=>results += a.noteText + "   ");
				m_note.text = results;
			}
			else
			{
				m_note.text = string.Empty;
			}
		}
	}
}
