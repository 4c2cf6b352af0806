/*
 * Pages through a how-to-play window, keeping only the current page object active and filling its
 * label with control hints for the current input scheme. Page changes come from the Previous/Next
 * buttons or from Update, which turns the left/right menu axes into single steps. Every page
 * change and every scheme change ends in UpdateControlText. That method loads a localized template
 * and replaces its [BUTTONn] placeholders with inline strings for the bound inputs.
 */
using UnityEngine;

public class T_CF3FA5DC : T_7D0B406F
{
	public GameObject[] m_pages;
	public UILabel[] m_pageText;
	public T_1FBA79F9 m_options;

	private int m_currentPage = 0;

	/// <summary>
	/// Latch set after one axis step and cleared once both axes return inside the ±0.1 dead zone.
	/// </summary>
	private bool m_axisHit;
	
	public enum eHowToPlayOptions
	{
		kPrevious,
		kNext,
		kBack,
		kExit
	}

	public override void Awake()
	{
		base.Awake ();
		
		UICamera.onSchemeChange += SetControlType;

		SetControlType();

		m_blockPause = true;
	}

	private void OnDestroy()
	{
		UICamera.onSchemeChange -= SetControlType;
	}
	
	public override void OnOpen ()
	{
	    base.OnOpen();

		// Each open starts again on the first page.
		m_currentPage = 0;
		SetupPage();
		
		// The exit option is shown only outside main-menu mode.
		m_options.SetVisible((int)eHowToPlayOptions.kExit, !(T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kMainMenu), true);
	}
	
	public void SetupPage ()
	{
		for ( int i = 0; i < m_pages.Length; ++i )
		{
			m_pages[i].gameObject.SetActive(i == m_currentPage);
		}

		UpdateControlText();
	}

	private void Update ()
	{
		if(T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_inputManager != null)
		{
			// Example: holding left at -1.0 calls PreviousPressed once and sets the latch; nothing
			// more happens until left rises above -0.1 and right stays below 0.1, so a held stick
			// does not keep paging.
			if(!m_axisHit && T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateLeft, -1.0f, -1.0f, -1.0f) < -0.1f)
			{
				PreviousPressed();
				m_axisHit = true;
			}
			else if(!m_axisHit && T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateRight, 1.0f, 1.0f, 1.0f) > 0.1f)
			{
				NextPressed();
				m_axisHit = true;
			}
			else if(m_axisHit && T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateLeft, -1.0f, -1.0f, -1.0f) > -0.1f && T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateRight, 1.0f, 1.0f, 1.0f) < 0.1f)
			{
				m_axisHit = false;
			}
		}
	}

	public void PreviousPressed ()
	{
		m_currentPage--;
		
		if ( m_currentPage < 0 )
		{
			// Wraps backwards: with three pages, page 0 becomes page 2.
			m_currentPage = m_pages.Length-1;
		}
		
		SetupPage();
	}
	
	public void NextPressed ()
	{
		m_currentPage++;
		
		// Wraps forwards: with three pages, 2 + 1 = 3 becomes 0; the modulo is skipped for zero
		// pages to avoid dividing by zero.
		if(m_pages.Length != 0)
			m_currentPage %= m_pages.Length;

		SetupPage();
	}
	
	public void BackPressed()
	{
		Back();
	}
	
	public void ExitPressed()
	{
		// Closes this window, then the pause window, and also a DarkSettingsWindow if it is still
		// active.
		Back();
		T_E7B3064D.Singleton.CloseWindow("PauseWindow");

		T_D25B278 window = T_E7B3064D.Singleton.GetWindow("DarkSettingsWindow");

		if (window != null && window.gameObject.activeInHierarchy)
		{
			window.CloseWindow();
		}
	}

	public void SetControlType ()
	{
		UpdateControlText();
	}
	
	public override void UpdateAcceptingInput ()
	{
		base.UpdateAcceptingInput ();
		
		m_options.UpdateAcceptingInput(AcceptingInput);
	}
	
	private void UpdateControlText()
	{
		// Leaves the label untouched when the current page has no text entry.
		if (m_pageText[m_currentPage] == null)
			return;
		
		string textStr = string.Empty;

		// Only the controller and mouse schemes produce text, and only for pages 0 to 2; any other
		// combination keeps whatever the label showed before.
		if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
		{
			if(m_currentPage == 0)
			{
				textStr = T_A7F32A9D.Get("HOWTOPLAY_UI_HOWIMOVE_CONSOLE");
				textStr = textStr.Replace("[BUTTON1]", T_408CFC35.GetInlineString(eGameInput.kMovementXNegative));
				// [PR] is inserted as a literal token rather than a bound input.
				textStr = textStr.Replace("[BUTTON2]", "[PR]");	

				textStr = textStr.Replace("[BUTTON3]", T_408CFC35.GetInlineString(eGameInput.kJog));

				textStr = textStr.Replace("[BUTTON4]", T_408CFC35.GetInlineString(eGameInput.kActionLeft) + T_408CFC35.GetInlineString(eGameInput.kActionUp) + T_408CFC35.GetInlineString(eGameInput.kActionRight) + T_408CFC35.GetInlineString(eGameInput.kActionDown));

				textStr = textStr.Replace("[BUTTON5]", "[PR]");	

				textStr = textStr.Replace("[BUTTON6]", T_408CFC35.GetInlineString(eGameInput.kOpenJournal));

				m_pageText[m_currentPage].text = textStr;
			}
			else if(m_currentPage == 1)	
			{
				textStr = T_A7F32A9D.Get("HOWTOPLAY_UI_BACKTALK");
				// The back-talk page uses the same template and the same three action inputs under
				// both schemes.
				textStr = textStr.Replace("[BUTTON1]", T_408CFC35.GetInlineString(eGameInput.kActionLeft) + T_408CFC35.GetInlineString(eGameInput.kActionUp) + T_408CFC35.GetInlineString(eGameInput.kActionRight) );
				m_pageText[m_currentPage].text = textStr;
			}
			else if ( m_currentPage == 2 )
			{
				textStr = T_A7F32A9D.Get("HOWTOPLAY_UI_OTHER_CONSOLE");
				textStr = textStr.Replace("[BUTTON1]", T_408CFC35.GetInlineString(eGameInput.kCheckObjective));
				m_pageText[m_currentPage].text = textStr;
			}
		}
		else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
		{
			if ( m_currentPage == 0 )
			{
				textStr = T_A7F32A9D.Get("HOWTOPLAY_UI_HOWIMOVE_PC");
				// Four movement inputs are joined in the order Y-positive, X-negative, Y-negative,
				// X-positive into one placeholder.
				textStr = textStr.Replace("[BUTTON1]", T_408CFC35.GetInlineString(eGameInput.kMovementYPositive) + T_408CFC35.GetInlineString(eGameInput.kMovementXNegative) + T_408CFC35.GetInlineString(eGameInput.kMovementYNegative) + T_408CFC35.GetInlineString(eGameInput.kMovementXPositive));

				// [MOUSE] is inserted as a literal token.
				textStr = textStr.Replace("[BUTTON2]", "[MOUSE]");

				textStr = textStr.Replace("[BUTTON3]", T_408CFC35.GetInlineString(eGameInput.kJog));

				textStr = textStr.Replace("[BUTTON4]", T_408CFC35.GetInlineString(eGameInput.kInteract));

				textStr = textStr.Replace("[BUTTON5]", T_408CFC35.GetInlineString(eGameInput.kActionUp) + T_408CFC35.GetInlineString(eGameInput.kActionLeft) + T_408CFC35.GetInlineString(eGameInput.kActionDown) + T_408CFC35.GetInlineString(eGameInput.kActionRight));

				textStr = textStr.Replace("[BUTTON6]", T_408CFC35.GetInlineString(eGameInput.kResetCamera));
				textStr = textStr.Replace("[BUTTON7]", T_408CFC35.GetInlineString(eGameInput.kOpenJournal));
				
				m_pageText[m_currentPage].text = textStr;
			}
			else if ( m_currentPage == 1 )	
			{
				textStr = T_A7F32A9D.Get("HOWTOPLAY_UI_BACKTALK");
				textStr = textStr.Replace("[BUTTON1]", T_408CFC35.GetInlineString(eGameInput.kActionLeft) + T_408CFC35.GetInlineString(eGameInput.kActionUp) + T_408CFC35.GetInlineString(eGameInput.kActionRight) );
				m_pageText[m_currentPage].text = textStr;
			}
			else if ( m_currentPage == 2 )
			{
				textStr = T_A7F32A9D.Get("HOWTOPLAY_UI_OTHER_PC");
				textStr = textStr.Replace("[BUTTON1]", T_408CFC35.GetInlineString(eGameInput.kCheckObjective));
				m_pageText[m_currentPage].text = textStr;
			}
		}
	}
}
