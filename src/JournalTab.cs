using System.Collections.Generic;
using System.Xml.Serialization;
using BRAROTOR;
using UnityEngine;
using ALRALIA;

/// <summary>
/// Diary tab that loads one page per journal entry, keeps dream pages apart from normal ones and
/// stores the last page read.
/// </summary>
public class JournalTab : T_87122939
{
	/// <summary>
	/// Static and keyed by lower-case node name, so a second load adds duplicate keys and Add
	/// throws.
	/// </summary>
	public static Dictionary<string, T_6483A877> s_journalData = new Dictionary<string, T_6483A877>();

	public UILabel m_pageNum;

	private List<T_32AFC3D1> m_pages = new List<T_32AFC3D1>();

	private List<T_32AFC3D1> m_dreamPages = new List<T_32AFC3D1>();

	private List<T_32AFC3D1> m_visiblePages = new List<T_32AFC3D1>();

	/// <summary>
	/// First page index for each of four days; 999 means the day has no page yet.
	/// </summary>
	private int[] m_dayFirstPage = new int[4] { 999, 999, 999, 999 };

	private List<string> m_dreamScenes = new List<string>();

	private bool InDreamScene
	{
		get
		{
			if (T_A6E913D1.Instance.m_gameDataManager.currentScene != null)
			{
				return m_dreamScenes.Contains(T_A6E913D1.Instance.m_gameDataManager.currentScene.nodeName.ToLower());
			}
			return false;
		}
	}

	private string EpisodeKey
	{
		get
		{
			return "DiaryEpisode";
		}
	}

	/// <summary>
	/// The page index is kept as a float game state value and truncated when read back.
	/// </summary>
	private string PageKey
	{
		get
		{
			return "DiaryPage";
		}
	}

	public override void Init()
	{
		base.Init();
		LoadData();
	}

	public void LoadData()
	{
		string streamingAssetsPath = Application.streamingAssetsPath;
		string listRawData = streamingAssetsPath + "/Data/DataScripts/";
		LoadJournals(listRawData + "Journals_DIALOG.et.bytes", listRawData + "Journals.et.bytes");
	}

	private void LoadJournals(string dialogPath, string dataPath)
	{
		T_1C4E8E29 dialogProject = T_36BE1CF4.LoadDataProject(dialogPath, true);
		T_1C4E8E29 journalProject = T_36BE1CF4.LoadDataProject(dataPath, true);
		if (journalProject == null)
		{
			return;
		}
		for (int i = 0; i < journalProject.m_children.Count; i++)
		{
			if (!(journalProject.m_children[i] is T_6483A877))
			{
				continue;
			}
			T_6483A877 journal = journalProject.m_children[i] as T_6483A877;
			s_journalData.Add(journal.nodeName.ToLower(), journal);
			if (journal.day >= 0 && journal.day < m_dayFirstPage.Length && i < m_dayFirstPage[journal.day])
			{
				// Stores the entry count after this add, a 1-based position among journal entries,
				// not the child index i. Example: the third journal entry found gives 3.
				m_dayFirstPage[journal.day] = Mathf.Min(s_journalData.Count, m_dayFirstPage[journal.day]);
			}
			if (!string.IsNullOrEmpty(journal.dreamScene) && !m_dreamScenes.Contains(journal.dreamScene.ToLower()))
			{
				m_dreamScenes.Add(journal.dreamScene.ToLower());
			}
			// Pages load asynchronously, so m_pages fills in load order, not data order.
			T_317B260D.Singleton.LoadAsset("UI/JournalPages/" + journal.nodeName, OnPageLoaded, journal, false, false, true);
		}
	}

	private bool OnPageLoaded(T_299FBC5D asset, object userData)
	{
		if (asset != null && asset.InstantiatedGO != null)
		{
			T_6483A877 journal = userData as T_6483A877;
			T_32AFC3D1 component = asset.InstantiatedGO.GetComponent<T_32AFC3D1>();
			component.Setup(journal);
			if (string.IsNullOrEmpty(journal.dreamScene))
			{
				m_pages.Add(component);
			}
			else
			{
				m_dreamPages.Add(component);
			}
			// Pages are parented under m_specific and start hidden; only the current page is
			// shown.
			component.transform.parent = m_specific.transform;
			component.transform.localPosition = Vector3.zero;
			component.transform.localRotation = Quaternion.identity;
			component.transform.localScale = Vector3.one;
			component.gameObject.SetActive(false);
		}
		return true;
	}

	public override void OpenToTab()
	{
		base.gameObject.SetActive(true);
		m_activeSprite.gameObject.SetActive(true);
		m_inactiveSprite.gameObject.SetActive(false);
		m_selection.gameObject.SetActive(false);
		m_specific.gameObject.SetActive(true);
		UpdatePageCount();
		SetupSpecific();
	}

	public override void SetupSelection()
	{
		OpenToTab();
	}

	public override void SetupSpecific()
	{
		base.SetupSpecific();
		// Page arrows are shown only when there is more than one visible page.
		m_window.ShowOptions(m_page > 1, m_page > 1, false, true, "Global_UI_Select", true);
	}

	public void SetCurrentPageFromDataScriptName(string nodeName)
	{
		if (string.IsNullOrEmpty(nodeName))
		{
			return;
		}
		UpdatePageCount();
		for (int i = 0; i < m_visiblePages.Count; i++)
		{
			// The stored index points into the filtered visible list, so it changes when unlocks
			// change the filter.
			if (m_visiblePages[i].Data.nodeName.Equals(nodeName, System.StringComparison.InvariantCultureIgnoreCase))
			{
				m_whichPoster = i;
				T_A6E913D1.Instance.m_gameStateManager.SetFloatValue(PageKey, i);
				break;
			}
		}
	}

	public override void SetupPage()
	{
		base.SetupPage();
		// With no visible pages the window switches to the people tab instead of showing an empty
		// diary.
		if (m_visiblePages.Count == 0)
		{
			m_window.PeopleTabClicked();
		}
		else if (m_whichPoster < m_visiblePages.Count && m_whichPoster >= 0)
		{
			// An index past the count falls back to the day's first page, then to page 0.
			if (m_whichPoster >= m_page)
			{
				m_whichPoster = m_dayFirstPage[m_whichMap];
				if (m_whichPoster >= m_page)
				{
					m_whichPoster = 0;
				}
			}
			if (!m_visiblePages[m_whichPoster].Initialized || !m_visiblePages[m_whichPoster].Data.Seen)
			{
				m_visiblePages[m_whichPoster].ResetPage();
				T_F53DDC15 currentMode = null;
				if (T_A6E913D1.Instance.m_graphManager.currentMode is T_A0855345)
				{
					currentMode = T_A6E913D1.Instance.m_graphManager.currentMode;
				}
				T_A6E913D1.Instance.m_ambientManager.HandleGenericEntryObject(m_visiblePages[m_whichPoster].Data, true, currentMode);
			}
			m_visiblePages[m_whichPoster].gameObject.SetActive(true);
			// Dream pages are never marked seen or stored as the last page.
			if (!InDreamScene)
			{
				T_A6E913D1.Instance.m_gameStateManager.SetFloatValue(PageKey, m_whichPoster);
				m_visiblePages[m_whichPoster].Data.Seen = true;
			}
			UpdateUnread();
		}
		else if (m_whichPoster < 0)
		{
			m_whichPoster = 0;
			SetupPage();
			return;
		}
		else
		{
			m_whichPoster = m_visiblePages.Count - 1;
			SetupPage();
			return;
		}
		// Shown 1-based; index 0 of 5 reads as page 1/5.
		m_pageNum.text = T_A7F32A9D.Get("DIARYTAB_CODE_PAGE") + " " + (m_whichPoster + 1) + "/" + m_page;
	}

	public override void UpdateUnread()
	{
		base.UpdateUnread();
		// In a dream scene any unseen dream entry lights the marker, including entries for other
		// dream scenes.
		if (InDreamScene)
		{
			foreach (KeyValuePair<string, T_6483A877> s_journalDatum in s_journalData)
			{
				if (!string.IsNullOrEmpty(s_journalDatum.Value.dreamScene))
				{
					if (!s_journalDatum.Value.Seen)
					{
						m_unreadSprite.gameObject.SetActive(true);
						break;
					}
				}
			}
			return;
		}
		foreach (KeyValuePair<string, T_6483A877> s_journalDatum2 in s_journalData)
		{
			if (string.IsNullOrEmpty(s_journalDatum2.Value.dreamScene))
			{
				if (s_journalDatum2.Value.ShouldShow && !s_journalDatum2.Value.Seen)
				{
					m_unreadSprite.gameObject.SetActive(true);
					break;
				}
			}
		}
	}

	public override void SelectInSelection()
	{
	}

	public override void BackInSpecific()
	{
		m_window.Back();
	}

	public override void LeftInSpecific()
	{
		if (m_whichPoster < m_visiblePages.Count && m_page > 1)
		{
			m_visiblePages[m_whichPoster].gameObject.SetActive(false);
		}
		base.LeftInSpecific();
	}

	public override void RightInSpecific()
	{
		if (m_whichPoster < m_visiblePages.Count && m_page > 1)
		{
			m_visiblePages[m_whichPoster].gameObject.SetActive(false);
		}
		base.RightInSpecific();
	}

	public override void TextTriggered(T_311FD922 entry, string textKey, string textValue)
	{
		base.TextTriggered(entry, textKey, textValue);
		if (m_visiblePages[m_whichPoster].Data == entry)
		{
			m_visiblePages[m_whichPoster].TextTriggered(textKey, textValue);
		}
	}

	/// <summary>
	/// Unlocking only sets ShouldShow; the page appears at the next UpdatePageCount.
	/// </summary>
	public static void JournalPageUnlocked(string pageName)
	{
		foreach (KeyValuePair<string, T_6483A877> s_journalDatum in s_journalData)
		{
			// Name matching ignores case, as the dictionary keys are lower case.
			if (s_journalDatum.Value.nodeName.ToLower().Equals(pageName.ToLower()))
			{
				s_journalDatum.Value.ShouldShow = true;
				break;
			}
		}
	}

	public void UpdatePageCount()
	{
		// Rebuilt on each call so unlocks and scene changes take effect.
		m_visiblePages.Clear();
		if (InDreamScene)
		{
			string text = T_A6E913D1.Instance.m_gameDataManager.currentScene.nodeName.ToLower();
			for (int i = 0; i < m_dreamPages.Count; i++)
			{
				T_6483A877 journal = m_dreamPages[i].Data as T_6483A877;
				if (!string.IsNullOrEmpty(journal.dreamScene) && journal.dreamScene.ToLower().Equals(text))
				{
					m_visiblePages.Add(m_dreamPages[i]);
				}
			}
		}
		else
		{
			for (int j = 0; j < m_pages.Count; j++)
			{
				T_6483A877 journal2 = m_pages[j].Data as T_6483A877;
				if (string.IsNullOrEmpty(journal2.dreamScene) && journal2.ShouldShow)
				{
					m_visiblePages.Add(m_pages[j]);
				}
			}
		}
		m_page = m_visiblePages.Count;
	}

	public override void ResetTab()
	{
		base.ResetTab();
		for (int i = 0; i < m_dreamPages.Count; i++)
		{
			m_dreamPages[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < m_pages.Count; j++)
		{
			m_pages[j].gameObject.SetActive(false);
		}
		// Dream scenes always start on the first page and ignore the stored episode and page.
		if (InDreamScene)
		{
			m_whichMap = 0;
			m_whichPoster = 0;
			return;
		}
		int currentEpisodeNumber = T_A6E913D1.Instance.m_gameDataManager.currentEpisodeNumber;
		int num = (int)T_A6E913D1.Instance.m_gameStateManager.GetFloatValue(EpisodeKey, 0f);
		// Same episode as last time resumes at the stored page.
		if (num == currentEpisodeNumber)
		{
			m_whichMap = num;
			m_whichPoster = (int)T_A6E913D1.Instance.m_gameStateManager.GetFloatValue(PageKey, 0f);
			return;
		}
		T_A6E913D1.Instance.m_gameStateManager.SetFloatValue(EpisodeKey, currentEpisodeNumber);
		m_whichMap = currentEpisodeNumber;
		// Episode numbers outside the four days fall back to day 0.
		if (m_whichMap < 0 || m_whichMap >= m_dayFirstPage.Length)
		{
			m_whichMap = 0;
		}
		// The day's first page is a 1-based position and 999 for an empty day; SetupPage corrects
		// an out-of-range index later.
		m_whichPoster = m_dayFirstPage[m_whichMap];
		T_A6E913D1.Instance.m_gameStateManager.SetFloatValue(PageKey, m_whichPoster);
	}
}
