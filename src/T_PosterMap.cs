/*
 * Map button for the poster menus. It can be shown unlocked with an optional unread marker, or
 * locked, which hides its image and label and disables the component.
 */
using UnityEngine;

public class T_PosterMap : T_MenuButton 
{		
	public string m_name;
	public UITexture m_image;
	public GameObject m_locked;
	public UI2DSprite m_unread;
	
	public override float SelectTweenTo { get { return 1.1f; } }
	public override float PulseTweenTo { get { return 1.14f; } }
	public override float PulseTweenDuration { get { return 0.45f; } }
	
	public void Setup(bool showUnread) 
	{
		m_image.gameObject.SetActive(true);
		m_locked.SetActive(false);
		enabled = true;
		
		if (m_unread != null) 
		{
			m_unread.gameObject.SetActive(showUnread);
		}
		
		if (m_label != null) 
		{
			m_label.gameObject.SetActive(true);
		}
	}
	
	public void Lock() 
	{
		m_image.gameObject.SetActive(false);
		m_locked.SetActive(true);
		enabled = false;
		
		Clear();
		
		if (m_unread != null)
		{
			m_unread.gameObject.SetActive(false);
		}
		
		if (m_label != null) 
		{
			m_label.gameObject.SetActive(false);
		}
	}
	
	public void UpdateUnread(bool showUnread) 
	{
		if (m_unread != null) 
		{
			// Only ever turns the marker on: false leaves an already shown marker visible, and
			// only Setup or Lock hide it.
			m_unread.gameObject.SetActive(m_unread.gameObject.activeSelf || showUnread);
		}
	}
}
