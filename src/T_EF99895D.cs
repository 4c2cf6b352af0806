using UnityEngine;

/// <summary>
/// One contact row of the phone's SMS tab (T_6BD5080F), taken from the tab's pool: the contact's name
/// (its text key is the contact, which the tab reads back to open the contact's messages), the number
/// of unread messages, and the menu button the tab's selection list moves over. Highlighting the row
/// scrolls the contact list to it (T_6BD5080F.ContactHighlighted).
/// </summary>
public class T_EF99895D : T_C714B4A0
{
	public T_9E2FDFCF m_button;
	public UILabel m_name;
	/// <summary>Shows the unread count; hidden when every message is read.</summary>
	public UILabel m_unreadCount;

	/// <summary>The row's place in the tab's selection list, set by the tab.</summary>
	[HideInInspector]
	public int m_index;

	public void Awake()
	{
		m_button.m_highlightCallback = Highlighted;
	}

	public void Setup(string name, int unreadMessages)
	{
		m_name.text = name;
		m_name.textKey = name;
		m_unreadCount.gameObject.SetActive(unreadMessages > 0);
		m_unreadCount.text = unreadMessages.ToString();
	}

	private void Highlighted(bool selected, bool isTriggerEvent)
	{
		T_6BD5080F tab = NGUITools.FindInParents<T_6BD5080F>(gameObject);
		if (selected && tab != null)
		{
			tab.ContactHighlighted(m_index);
		}
	}
}
