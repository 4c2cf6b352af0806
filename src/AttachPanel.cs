/*
 * Keeps this object's UIPanel a fixed number of depth steps above a reference panel. The depth is
 * resynced on enable and whenever the reference changes.
 */
using UnityEngine;

[RequireComponent( typeof( UIPanel ) )]
public class AttachPanel : MonoBehaviour
{
	public UIPanel m_refPanel;

	private UIPanel m_panel;
	public int m_depthIncrement = 1;
		
	void Awake()
	{
		m_panel = GetComponent<UIPanel>();
	}
	
	void OnEnable()
	{
		if ( m_panel.depth != m_refPanel.depth + m_depthIncrement )
		{
			m_panel.depth = m_refPanel.depth + m_depthIncrement;
		}
	}

	public void SetRefPanel( UIPanel _panel )
	{
		m_refPanel = _panel;

		// Before Awake runs, m_panel is unset, so the resync waits for OnEnable.
		if ( m_panel != null )
		{
			OnEnable();
		}
	}
}
