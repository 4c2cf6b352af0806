/*
 * Drives one popup widget with four panels in m_popups: loading (0), a message panel with title,
 * text and up to two buttons (1), and waiting panels with and without cancel (2, 3). EnablePopup,
 * EnableLoadingUI and EnableWaitingUI each hide the buttons, restart m_buttonEnableTimer2, pick a
 * mode and show one panel. Update then shows the buttons once the timer elapses, but only while
 * m_disablePopupCheck allows it. The button and back handlers close through GUIManager and then
 * run one callback, after clearing all three.
 */
using UnityEngine;

public class BadgeCheckPopup : WidgetContainer
{
	// inspector set
	public GameObject[] m_popups;

	public CustomLabel m_popupTitle;
	public CustomLabel m_popupText;
	
	/// <summary>
	/// Parallel to m_buttons: entry i is the object shown or hidden for button i, so it needs at
	/// least as many entries.
	/// </summary>
	public GameObject[] m_buttonGOs = new GameObject[2];
	public CustomButton[] m_buttons = new CustomButton[2];
	public UITable m_buttonTable;
	public CustomButton m_backButton;
	public bool m_darkenBackground = true;
	/// <summary>
	/// When above zero, Update lifts the panel depth to at least this value every frame.
	/// </summary>
	public int m_minPanelDepth = 0;

	public override bool DarkenBackground
	{
		get
		{
			// The loading screen and both waiting screens set kLoading, so none of them darken the
			// background.
			return m_darkenBackground && Mode != PopupMode.kLoading;
		}
	}

	public override bool ColliderEnabled
	{
		get 
		{ 
			return m_darkenBackground;
		}
	}
	
	public enum PopupMode
	{
		kLoading,
		kNoButtons,
		k1Button,
		k2Buttons,
		kNumModes
	}
	
	private PopupMode m_mode;

	public PopupMode Mode
	{
		get { return m_mode; }
		set { m_mode = value; }
	}
	
	/// <summary>
	/// Callbacks for button 1, button 2 and the back button or close; every handler clears all
	/// three before invoking one.
	/// </summary>
	System.Action m_confirmCallback;
	System.Action m_backCancelCallback;
	System.Action m_exitCallback;

	public bool m_callExitCallbackOnClose = false;
	/// <summary>
	/// Set from EnablePopup's last argument; when true, a button click sets
	/// m_callExitCallbackOnClose, so _Close runs m_exitCallback if it is still assigned at that
	/// point.
	/// </summary>
	public bool m_exitCallbackOnClose = false;
		
	Timer m_buttonEnableTimer2 = new Timer();
	const float kButtonEnableTime = 0f;

	public override void Awake()
	{
		base.Awake();
		
		DisableAll(true);
		
		GUIManager.Singleton.SetPopup(this);

		// Saves the inspector value so EnablePopup can restore it for popups with buttons after
		// loading or no-button modes turned it off.
		m_closeOnBGClickedOrg = m_closeOnBGClicked;

		InputManager.onSchemeChange += SetControlType;
		SetControlType();
		
		m_buttonEnableTimer2.Init((float)kButtonEnableTime);
	}

	private void OnDestroy()
	{
		InputManager.onSchemeChange -= SetControlType;
	}

	public void SetControlType()
	{
        for (int i = 0; i < m_buttons.Length; i++)
        {
            m_buttons[i].SetControlType();
        }
	}
	
	// button callbacks	
	public void Button1Clicked()
	{
		if (m_exitCallbackOnClose)
		{
			m_callExitCallbackOnClose = true;
		}
		// Cleared first so the m_onlySelfCanClose guards in CloseWindow and DisableAll no longer
		// block the close.
		m_onlySelfCanClose = false;
		GUIManager.Singleton.DisablePopup();
		
		// Callbacks are cleared before the chosen one runs, so a callback that opens a new popup
		// through EnablePopup keeps the callbacks it sets.
		System.Action temp = m_confirmCallback;
		m_confirmCallback = null;
		m_backCancelCallback = null;
		m_exitCallback = null;
		
		if (temp != null)
		{
			temp();
		}	
	}

	public void Button2Clicked()
	{
		if (m_exitCallbackOnClose)
		{
			m_callExitCallbackOnClose = true;
		}
		m_onlySelfCanClose = false;
		GUIManager.Singleton.DisablePopup();
		
		System.Action temp = m_backCancelCallback;
		m_confirmCallback = null;
		m_backCancelCallback = null;
		m_exitCallback = null;
		
		if (temp != null)
		{
			temp();
		}	
	}
	
	public void BackButtonClicked()
	{
		m_onlySelfCanClose = false;
		GUIManager.Singleton.DisablePopup();
		
		System.Action temp = m_exitCallback;
		m_confirmCallback = null;
		m_backCancelCallback = null;
		m_exitCallback = null;
		
		if (temp != null)
		{
			temp();
		}	
	}
	// end of button callbacks
	
	public void EnableLoadingUI()
	{
		ShowPopupButtons(false);
		m_buttonEnableTimer2.Restart();

		DisableAll();
		
		Mode = PopupMode.kLoading;
		m_popups[0].SetActive(true);
		
		m_closeOnBGClicked = false;
	}

	public void EnableWaitingUI(bool showCancel = true)
	{
		ShowPopupButtons(false);
		m_buttonEnableTimer2.Restart();

		DisableAll();
		
		Mode = PopupMode.kLoading;
		if (showCancel)
		{
			m_popups[2].SetActive(true);
		}
		else
		{
			m_popups[3].SetActive(true);
		}
		
		m_closeOnBGClicked = false;
	}
	
	
	void ShowPopupButtons(bool show)
	{
		for (int i = 0; i < m_buttons.Length; i++)
		{
            m_buttons[i].SetControlType();

			// if dynamic text empty (invisible popup button)
			// disable
			m_buttonGOs[i].SetActive( show && m_buttons[i].m_label.text != string.Empty);
		}

		// Runs after visibility changes so the table lays out only the buttons that are still
		// active.
		m_buttonTable.Reposition();

		if( m_backButton != null )
		{
			if (!show)
			{	
				m_backButton.gameObject.SetActive(false);
			
			}
			else
				m_backButton.gameObject.SetActive(m_useBackButton);
		}
	}
	
	void Update()
	{
		if (m_buttonEnableTimer2.Running)
		{
			// The timer does not advance while the check returns false, so the buttons stay hidden
			// until it passes.
			if (m_disablePopupCheck == null || m_disablePopupCheck())
			{
				m_buttonEnableTimer2.Update(Time.deltaTime);
				
				if (m_buttonEnableTimer2.IsElapsed)
				{
					ShowPopupButtons(true);
					
					m_buttonEnableTimer2.Reset();
				}
			}
		}
		
		// For example, depth 3 with m_minPanelDepth 10 becomes 10, and then WindowManager sets up
		// the backgrounds again for the new depth.
		if (m_minPanelDepth > 0 && m_panel.depth < m_minPanelDepth)
		{
			m_panel.depth = m_minPanelDepth;
			WindowManager.Singleton.SetupBGForActiveWindows();
		}
	}

    public delegate bool boolCheck();

    public boolCheck m_disablePopupCheck;
    private bool m_useBackButton = false;

    private bool m_closeOnBGClickedOrg;
    

	public virtual void EnablePopup(string title, string text, string button1Text, string button2Text, System.Action confirmCallback, System.Action backCancelCallback, eGameInput button1Button, eGameInput button2Button, bool useBackButtonNgui, System.Action closeCallback, bool delayReopenPopupHack = false)
	{
        m_useBackButton = useBackButtonNgui;

        // Mode comes from which texts are empty: ("OK", "") gives k1Button, ("Yes", "No") gives
        // k2Buttons, and an empty button1Text gives kNoButtons whatever button2Text holds.
        if (button1Text == string.Empty)//no buttons
        {
            m_useBackButton = false;
            m_mode = PopupMode.kNoButtons;
            m_buttons[0].m_label.text = string.Empty;
            m_buttons[1].m_label.text = string.Empty;
            m_buttons[0].m_button = eGameInput.kNone;
            m_buttons[1].m_button = eGameInput.kNone;
            m_closeOnBGClicked = false;
        }
        else if (button2Text == string.Empty)//1 button
        {
            m_mode = PopupMode.k1Button;
            m_buttons[0].m_label.text = button1Text;
            m_buttons[1].m_label.text = string.Empty;
            m_buttons[0].m_button = button1Button;
            m_buttons[1].m_button = eGameInput.kNone;
            m_closeOnBGClicked = m_closeOnBGClickedOrg;
        }
        else//2 buttons
        {
            m_mode = PopupMode.k2Buttons;
            m_buttons[0].m_label.text = button1Text;
            m_buttons[1].m_label.text = button2Text;
            m_buttons[0].m_button = button1Button;
            m_buttons[1].m_button = button2Button;
            m_closeOnBGClicked = m_closeOnBGClickedOrg;
        }

        ShowPopupButtons(false);
        m_buttonEnableTimer2.Restart();

        // Forced, so a message replaces the other panels even while m_onlySelfCanClose is set.
        DisableAll(true);

        m_popupTitle.text = title;
        m_popupText.text = text;

        m_confirmCallback = confirmCallback;
        m_backCancelCallback = backCancelCallback;
        m_exitCallback = closeCallback;

        m_exitCallbackOnClose = delayReopenPopupHack;
        // Reset on every call so a flag left by an earlier popup can't fire the exit callback when
        // this one closes.
        m_callExitCallbackOnClose = false;

        m_popups[1].SetActive(true);
    }

	private void DisableAll(bool force = false)
	{
		if (!m_onlySelfCanClose ||  force)
		{
			for (int i = 0; i < m_popups.Length; i++)
			{
				m_popups[i].SetActive(false);
			}
		}
	}
	
	public void DisableWaitingUI()
	{
		if (!m_onlySelfCanClose)
		{
			// With no message panel up, the whole window closes. Otherwise only panels 0 and 2 are
			// hidden and the message stays.
			if(!IsPopupActive()) 
			{
				CloseWindow();
				return;
			}
			if (IsLoadingActive() || IsWaitingActive())
			{
				m_popups[0].gameObject.SetActive(false);
				m_popups[2].gameObject.SetActive(false);
			}
		}
	}
		
	public bool IsActive()
	{
		// Indices 0 and 1 are read unchecked; 2 and 3 are read only when the array is long enough.
		return (m_popups[0].activeSelf || m_popups[1].activeSelf || (m_popups.Length > 2 && m_popups[2].activeSelf) || (m_popups.Length > 3 && m_popups[3].activeSelf));
	}
	
	public bool IsPopupActive()
	{
		return m_popups[1].activeSelf;
	}
	
	public bool IsLoadingActive()
	{
		return m_popups[0].activeSelf;
	}
	
	public bool IsWaitingActive()
	{
		return m_popups[2].activeSelf;
	}
	
	public override void CloseWindow()
	{
		if (!m_onlySelfCanClose)
		{
			base.CloseWindow();
			m_onlySelfCanClose = false;
		}
	}
	
	public override void _Close()
	{
		base._Close();
		
		DisableAll(true);

		// The callback reference is cleared before it is invoked, so a close triggered from inside
		// it won't run it again.
		if (m_exitCallback != null && m_callExitCallbackOnClose == true)
        {
            System.Action temp = m_exitCallback;
            m_exitCallback = null;
            temp();
        }

        m_disablePopupCheck = null;
	}
	
	public override void Back()
	{
        // Back input is ignored while m_disablePopupCheck returns false.
        if (m_disablePopupCheck != null)
        {
            if (!m_disablePopupCheck())
            {
                return;
            }
        }

        // A visible back button wins. In two-button mode, the button whose callback is null acts
        // as the dismiss choice, and if both are set Back does nothing.
        if(m_backButton.gameObject.activeSelf)
            BackButtonClicked();
		else if (Mode == PopupMode.k1Button)
            Button1Clicked();
        else if (Mode == PopupMode.k2Buttons)
        {
            if(m_confirmCallback == null)
                Button1Clicked();
            else if(m_backCancelCallback == null)
                Button2Clicked();
        }
	}
}
