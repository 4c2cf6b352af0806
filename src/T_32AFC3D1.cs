/*
 * Fills an ordered set of labels one at a time as text arrives, and reports Initialized once every
 * label slot has been filled. ResetPage starts the fill over.
 */
using UnityEngine;

public class T_32AFC3D1 : MonoBehaviour
{
	public UILabel[] m_labels;

	private ALRALIA.T_BA92A050 m_data;

	private int m_textTriggeredCount;

	private bool m_initialized;

	public ALRALIA.T_BA92A050 Data
	{
		get
		{
			return m_data;
		}
	}

	public bool Initialized
	{
		get
		{
			return m_initialized;
		}
	}

	/// <summary>
	/// Labels are blanked only while the page is not fully filled; the fill count is not reset
	/// here.
	/// </summary>
	public void Setup(ALRALIA.T_BA92A050 _data)
	{
		m_data = _data;
		if (!m_initialized)
		{
			for (int i = 0; i < m_labels.Length; i++)
			{
				if (m_labels[i] != null)
				{
					m_labels[i].text = string.Empty;
					m_labels[i].textKey = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Blanks the labels and fills them from the first again, so the entry's text is revealed anew.
	/// </summary>
	public void ResetPage()
	{
		m_textTriggeredCount = 0;
		m_initialized = false;
		for (int i = 0; i < m_labels.Length; i++)
		{
			if (m_labels[i] != null)
			{
				m_labels[i].text = string.Empty;
				m_labels[i].textKey = string.Empty;
			}
		}
	}

	/// <summary>
	/// Calls past the last label are ignored; with no labels at all, the first call marks the page
	/// initialized.
	/// </summary>
	public void TextTriggered(string s, string textKey)
	{
		if (m_textTriggeredCount < m_labels.Length)
		{
			m_labels[m_textTriggeredCount].text = s;
			m_labels[m_textTriggeredCount].textKey = textKey;
			m_textTriggeredCount++;
		}
		if (m_textTriggeredCount == m_labels.Length)
		{
			m_initialized = true;
		}
	}
}
