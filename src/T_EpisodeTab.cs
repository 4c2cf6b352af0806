/*
 * Episode tab with one page per episode. Opening it goes straight to the current episode's page.
 * The selection view shows only the first map button and hides the second and third. Each switch
 * hides the page that was shown before m_whichMap changes.
 */
using UnityEngine;

public class T_EpisodeTab : T_WindowsTab 
{
	public T_EpisodeButtonControl[] m_pages;
	
	public override void Init() 
	{
		base.Init();
		
		for (int i = 0; i < m_pages.Length; i++) 
		{
			m_pages[i].gameObject.SetActive(false);
		}
	}
	
#region Tab Display
	public override void OpenToTab() 
	{
		gameObject.SetActive(true);
		m_activeSprite.gameObject.SetActive(true);
		m_inactiveSprite.gameObject.SetActive(false);
	
		// Hides the page left from the last visit; the bounds check skips indexes outside m_pages.
		if (m_whichMap >= 0 && m_whichMap < m_pages.Length) 
		{
			m_pages[m_whichMap].gameObject.SetActive(false);
		}
		
		var episodeNumber = GameManager.Instance.m_gameDataManager.currentEpisodeNumber;
		// Episode numbers start at 1, so episode 3 opens page index 2. Zero or below falls back to
		// the first page and the first poster.
		if (episodeNumber > 0)
		{
			m_whichMap = episodeNumber - 1;
		}
		else
		{
			m_whichMap = 0;
			m_whichPoster = 0;
		}
		
		SetupSpecific();
	}
	
	public override void SetupSelection() 
	{
		base.SetupSelection();
		
		m_maps[0].Setup(false);
		m_maps[1].gameObject.SetActive(false);
		m_maps[2].gameObject.SetActive(false);
		
		// With m_page at 1, the base left and right handlers, which need more than one page, do
		// nothing.
		m_page = 1;
		
		m_selection.ResetMenu();
	}
	
	public override void SetupSpecific() 
	{
		base.SetupSpecific();
		
		m_window.ShowOptions(m_page > 1, m_page > 1, false, true, "Global_UI_Select", true);	
	}
	
	public override void SetupPage() 
	{
		base.SetupPage();
		
		m_pages[m_whichMap].Setup();
	}
	
	public override void SelectInSelection() 
	{
		if (m_whichMap >= 0 && m_whichMap < m_pages.Length) 
		{
			m_pages[m_whichMap].gameObject.SetActive(false);
		}
		
		m_whichMap = m_selection.SelectedButtonIndex;
		m_whichPoster = m_whichMap;
		
		base.SelectInSelection();
	}
#endregion
	
#region Specific Functions
	public override void TextTriggered(posterData choices, string dialog, string itemName) 
	{
		base.TextTriggered(choices, dialog, itemName);
	}
#endregion
}
