using UnityEngine;

/// <summary>
/// The journal window ("JournalWindow"): one tab per eJournalTab, in that order (diary, people,
/// graffiti, locations, SMS), one of them shown. The tab to open on is set before opening
/// (SetCurrentTab, or m_forceToSMS for a new message); story text is routed to its tab.
/// </summary>
public class T_7F8868E : T_A67E7A0
{
	public static CriAudioManager.CriPlayParams s_smsOpenParams;
	public static CriAudioManager.CriPlayParams s_pageParams;
	public static CriAudioManager.CriPlayParams s_TypingParams;
	public static CriAudioManager.CriPlayParams s_SendPerams;
	public static CriAudioManager.CriPlayParams s_RecievedPerams;

	/// <summary>Indexed by eJournalTab.</summary>
	public T_87122939[] m_tabs;

	/// <summary>The option buttons along the bottom: previous, next, select, back.</summary>
	public T_1FBA79F9 m_options;

	/// <summary>Opens the journal on the SMS tab once, whatever tab was set.</summary>
	public bool m_forceToSMS;

	private eJournalTab m_currentTab = eJournalTab.kDiary;

	public override void Awake()
	{
		base.Awake();
		for (int i = 0; i < m_tabs.Length; i++)
		{
			m_tabs[i].m_window = this;
			m_tabs[i].Init();
		}
	}

	public override void OnOpen()
	{
		base.OnOpen();
		if (m_forceToSMS)
		{
			m_currentTab = eJournalTab.kSMS;
			m_forceToSMS = false;
		}
		ActivateTab(m_currentTab);
	}

	/// <summary>The tab the journal opens on next.</summary>
	public void SetCurrentTab(eJournalTab tab)
	{
		m_currentTab = tab;
	}

	/// <summary>Shows the tab, hiding the others.</summary>
	public void ActivateTab(eJournalTab tab)
	{
		m_currentTab = tab;
		for (int i = 0; i < m_tabs.Length; i++)
		{
			if (i != (int)tab)
			{
				m_tabs[i].DeactivateTab();
			}
		}
		m_tabs[(int)tab].OpenToTab();
	}

	public void PeopleTabClicked()
	{
		ActivateTab(eJournalTab.kPeople);
	}

	/// <summary>Text the story reveals for an entry, given to the tab that shows it.</summary>
	public void TextTriggered(ALRALIA.T_311FD922 entry, string text, string textKey, eJournalTab tab)
	{
		m_tabs[(int)tab].TextTriggered(entry, text, textKey);
	}

	/// <summary>Records a message from the contact in the SMS tab; returns the contact's name, or empty.</summary>
	public string SetSMSContact(string contact)
	{
		return ((T_6BD5080F)m_tabs[(int)eJournalTab.kSMS]).SetSMSContact(contact);
	}

	/// <summary>Which option buttons show: previous and next page, select (with its label key) and back.</summary>
	public void ShowOptions(bool showPrevious, bool showNext, bool showSelect, bool showBack, string selectKey, bool show = true)
	{
		if (!show)
		{
			m_options.Hide();
			return;
		}
		m_options.SetVisible(0, showPrevious, false);
		m_options.SetVisible(1, showNext, false);
		m_options.SetVisible(2, showSelect, false);
		m_options.m_buttons[2].m_label.textKey = selectKey;
		m_options.SetVisible(3, showBack, true);
		m_options.Show();
	}

	public override void UpdateAcceptingInput()
	{
		base.UpdateAcceptingInput();
		m_tabs[(int)m_currentTab].UpdateAcceptingInput(AcceptingInput);
	}

	/// <summary>
	/// While it takes input, the menu keys work the shown tab: in its list select picks and back closes
	/// the journal; in its specific view left and right page, select picks and back goes back (the
	/// journal key closes it too); the tab keys show the previous or next accessible tab.
	/// </summary>
	public void Update()
	{
		if (!AcceptingInput)
		{
			return;
		}
		C_InputManager input = GameManager.Instance.m_inputManager;
		T_87122939 tab = m_tabs[(int)m_currentTab];
		bool inList = tab.m_selection.gameObject.activeSelf;
		if (input.GetInputState(eGameInput.kOpenJournal, true, true, true) == eInputState.kDown)
		{
			Back();
		}
		else if (input.GetInputState(eGameInput.kMenuBack, true, true, true) == eInputState.kDown)
		{
			if (inList)
			{
				Back();
			}
			else
			{
				tab.BackInSpecific();
			}
		}
		else if (input.GetInputState(eGameInput.kMenuTabLeft, true, true, true) == eInputState.kDown)
		{
			ActivateTab(NextAccessibleTab(-1));
		}
		else if (input.GetInputState(eGameInput.kMenuTabRight, true, true, true) == eInputState.kDown)
		{
			ActivateTab(NextAccessibleTab(1));
		}
		else if (input.GetInputState(eGameInput.kMenuSelect, true, true, true) == eInputState.kDown)
		{
			if (inList)
			{
				tab.SelectInSelection();
			}
			else
			{
				tab.SelectInSpecific();
			}
		}
		else if (!inList && input.GetInputState(eGameInput.kMenuNavigateLeft, true, true, true) == eInputState.kDown)
		{
			tab.LeftInSpecific();
		}
		else if (!inList && input.GetInputState(eGameInput.kMenuNavigateRight, true, true, true) == eInputState.kDown)
		{
			tab.RightInSpecific();
		}
	}

	/// <summary>The next tab in the direction, wrapping, that is accessible.</summary>
	private eJournalTab NextAccessibleTab(int step)
	{
		int tab = (int)m_currentTab;
		for (int i = 0; i < m_tabs.Length; i++)
		{
			tab = (tab + step + m_tabs.Length) % m_tabs.Length;
			if (m_tabs[tab].m_accessible)
			{
				break;
			}
		}
		return (eJournalTab)tab;
	}

	/// <summary>Back closes the journal.</summary>
	public override void Back()
	{
		CloseWindow();
	}

	public override void ResetWindow()
	{
		base.ResetWindow();
		for (int i = 0; i < m_tabs.Length; i++)
		{
			m_tabs[i].ResetTab();
		}
		m_currentTab = eJournalTab.kDiary;
	}
}
