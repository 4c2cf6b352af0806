using UnityEngine;

/// <summary>
/// Base of a journal tab (diary, people, graffiti, locations, SMS): its tab sprites, a selection
/// list and a specific view paged left and right. Subclasses fill the list, the pages and the text
/// the story reveals.
/// </summary>
public class T_87122939 : MonoBehaviour
{
	public T_7F8868E m_window;
	public UI2DSprite m_activeSprite;
	public UI2DSprite m_inactiveSprite;
	public UI2DSprite m_unreadSprite;
	public T_51AF6A60 m_selection;
	public GameObject m_specific;

	[HideInInspector]
	public bool m_accessible = true;

	/// <summary>The page shown in the specific view.</summary>
	protected int _155466495;

	/// <summary>The number of pages the specific view has.</summary>
	protected int _12F798639;

	/// <summary>The day (episode) whose pages are shown.</summary>
	protected int _1FFADF57A;

	public virtual void Init()
	{
		DeactivateTab();
		m_unreadSprite.gameObject.SetActive(false);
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

	public virtual void UpdateAcceptingInput(bool acceptInput)
	{
		m_selection.UpdateAcceptingInput(acceptInput);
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
		// The page sound plays only when the specific view has pages.
		if (_12F798639 > 0)
		{
			T_E8819104.Singleton.Play(T_7F8868E.s_pageParams);
		}
	}

	public virtual void SelectInSpecific()
	{
	}

	public virtual void BackInSpecific()
	{
		SetupSelection();
		T_E8819104.Singleton.Play(T_7F8868E.s_pageParams);
	}

	/// <summary>Pages wrap; paging needs at least two pages.</summary>
	public virtual void LeftInSpecific()
	{
		if (_12F798639 > 1)
		{
			--_155466495;
			if (_155466495 < 0)
			{
				_155466495 = _12F798639 - 1;
			}
			SetupPage();
			T_E8819104.Singleton.Play(T_7F8868E.s_pageParams);
		}
	}

	public virtual void RightInSpecific()
	{
		if (_12F798639 > 1)
		{
			++_155466495;
			_155466495 %= _12F798639;
			SetupPage();
			T_E8819104.Singleton.Play(T_7F8868E.s_pageParams);
		}
	}

	/// <summary>Text the story reveals for one of this tab's entries.</summary>
	public virtual void TextTriggered(ALRALIA.T_311FD922 entry, string text, string textKey)
	{
	}

	public virtual void UpdateControlType()
	{
	}

	public virtual void DeactivateTab()
	{
		gameObject.SetActive(false);
		m_activeSprite.gameObject.SetActive(false);
		m_inactiveSprite.gameObject.SetActive(true);
	}

	public virtual void ResetTab()
	{
		DeactivateTab();
		// Only accessible tabs show their (inactive) tab sprite.
		m_inactiveSprite.gameObject.SetActive(m_accessible);
		m_unreadSprite.gameObject.SetActive(false);
	}
}
