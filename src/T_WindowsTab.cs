/*
 * Base tab for the windows menus, with a selection list and a page view held in m_specific.
 * ActivateTab opens the list, SelectInSelection switches to the page view through SetupSpecific
 * and SetupPage, and BackInSpecific returns to the list. m_whichPoster and m_page drive paging,
 * which wraps at both ends. ResetTab locks the poster map buttons in m_maps and empties the
 * unlocked names in m_unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_WindowsTab : MonoBehaviour 
{
	public T_WindowsWrapper m_window;
	public UI2DSprite m_activeSprite;
	public UI2DSprite m_inactiveSprite;
	public UI2DSprite m_unreadSprite;
	public GenericSelectionController m_selection;
	public GameObject m_specific;
	
	[HideInInspector]
	public bool m_accessible = true;
	
	protected string m_mapName;
	protected int m_whichMap;
	protected int m_whichPoster;
	protected int m_page;
	
	protected List<T_PosterMap> m_maps = new List<T_PosterMap>();
	
	protected List<string> m_unlocked = new List<string>();
	
	public virtual void Init() 
	{
		DeactivateTab();
		m_unreadSprite.gameObject.SetActive(false);
		// Only buttons that are T_PosterMap are kept; other buttons in the list are skipped.
		for (int i = 0; i < m_selection.m_buttons.Count; i++)
		{
			var button = m_selection.m_buttons[i] as T_PosterMap;
			if (button != null)
			{
				m_maps.Add(button);
			}
		}
	}
	
	public virtual void OpenToTab() 
	{
		ActivateTab();
	}
	
	public virtual void ActivateTab() 
	{
		gameObject.SetActive(true);
		m_activeSprite.gameObject.SetActive(true);
		m_inactiveSprite.gameObject.SetActive(false);
		
		SetupSelection();
	}

	public virtual void UpdateAcceptingInput(bool bAcceptInput)
	{
		m_selection.UpdateAcceptingInput(bAcceptInput);
	}

	public virtual void SetupSelection() 
	{		
		m_selection.gameObject.SetActive(true);
		m_specific.gameObject.SetActive(false);
		
		m_window.ShowOptions(false, false, true, true, "Global_UI_Select", true);
		
		UpdateUnread();
	}
	
	public virtual void SetupSpecific() 
	{
		m_selection.gameObject.SetActive(false);
		m_specific.gameObject.SetActive(true);
		
		SetupPage();
		
		UpdateUnread();
	}
	
	public virtual void SetupPage() 
	{ 
		
	}
	
	public virtual void UpdateUnread()
	{
		m_unreadSprite.gameObject.SetActive(false);
	}
	
	public virtual void SelectInSelection() 
	{
		SetupSpecific();
		
		if (m_page > 0) 
		{
			SoundController.Singleton.Play(T_WindowsWrapper.s_pageParams);
		}
	}
		
	public virtual void SelectInSpecific() { }
	
	public virtual void BackInSpecific() 
	{
		SetupSelection();

		SoundController.Singleton.Play(T_WindowsWrapper.s_pageParams);
	}
		
	public virtual void LeftInSpecific() 
	{
		// Needs at least two pages; from the first of three pages, left wraps to index 2.
		if (m_page > 1) 
		{
			--m_whichPoster;
			
			if (m_whichPoster < 0) 
			{
				m_whichPoster = m_page - 1;	
			}
			
			SetupPage();
			SoundController.Singleton.Play(T_WindowsWrapper.s_pageParams);
		}
	}
	
	public virtual void RightInSpecific() 
	{
		if (m_page > 1) 
		{
			++m_whichPoster;
			// The modulo wraps from the last page to the first: with three pages, index 2 becomes
			// 3 and then 0.
			m_whichPoster %= m_page;
			
			SetupPage();
			SoundController.Singleton.Play(T_WindowsWrapper.s_pageParams);
		}
	}
	
	public virtual void TextTriggered(posterData choices, string dialog, string itemName) 
	{
	}
	
	public virtual void UpdateControlType() { }
	
	public virtual void DeactivateTab()
	{
		gameObject.SetActive(false);
		m_activeSprite.gameObject.SetActive(false);
		m_inactiveSprite.gameObject.SetActive(true);
	}
	
	public virtual void ResetTab()
	{
		DeactivateTab();
		// The inactive sprite stays visible only for an accessible tab, even though DeactivateTab
		// just showed it.
		m_inactiveSprite.gameObject.SetActive(m_accessible);
		m_unreadSprite.gameObject.SetActive(false);
		m_unlocked.Clear();
		for (int i = 0; i < m_maps.Count; i++)
		{
			m_maps[i].Lock();
		}
	}
}
