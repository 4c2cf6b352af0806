/*
 * Runs a settings window that starts on a button list and swaps to one sub-panel at a time: video,
 * audio with language, controls, or save selection. Each *Pressed handler hides the button list
 * and calls that panel's Setup. Back asks whichever panel is active to back out and returns to the
 * button list when it agrees; otherwise it closes the window and hands control to the pause menu
 * or the main menu. OnOpen rebuilds the view after ResetWindow, and the bottom option bar is
 * driven through SetOptions using the eSettingsOptions indices.
 */
using UnityEngine;

public class T_CCEFA2EA : T_A67E7A0
{
	public T_51AF6A60 m_buttons;

	public T_9E2FDFCF m_saveButton;

	public T_9E2FDFCF m_helpButton;

	public T_9E2FDFCF m_accountSwitchButton;
	
	public T_1FBA79F9 m_options;

	public T_B690063F m_videoSettings;
	public T_3695CEA0 m_audioSettings;
	public T_5A0702D2 m_languageSettings;
	public T_B2F04CEA m_controlsSettings;
	public T_BF041472 m_saveSelection;

	/// <summary>
	/// Values are used as indices into m_options, so their order must match the option buttons.
	/// </summary>
	public enum eSettingsOptions
	{
		kDelete,
		kSelect,
		kResetChanges,
		kBack,
		kExit,
		kApply
	}
	
#region Inherited
	public override void Awake ()
	{
		base.Awake ();
		
		// Unsubscribed in OnDestroy; the immediate call sets the panels up for the scheme already
		// in use.
		UICamera.onSchemeChange += SetControlScheme;

		SetControlScheme();

		m_helpButton.gameObject.SetActive(false);
		m_accountSwitchButton.gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		UICamera.onSchemeChange -= SetControlScheme;
	}
	
	public override void OnOpen ()
	{
        base.OnOpen();

		ResetWindow();
		ShowBaseMenu();

		// The save button appears only in main-menu mode while save functions are not blocked; the
		// exit option below appears only outside the main menu.
		m_saveButton.gameObject.SetActive(T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kMainMenu && !T_5E38271D.s_SaveFunctionsBlocked);

        m_options.SetVisible((int)eSettingsOptions.kExit, !(T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kMainMenu), true);
	    // Laid out again so the table reflects the visibility just set.
	    m_buttons.RepositionTable();
	}
	
#endregion
	public void ShowBaseMenu ()
	{
		m_buttons.gameObject.SetActive(true);
		
		// Restores every button's scale to 1 before the table is laid out again.
		foreach( T_6E7BA942 button in m_buttons.m_buttons )
		{
			button.transform.localScale = Vector3.one;
		}
		m_buttons.RepositionTable();

		ShowBasicButtons();
	}
	
	public void ShowBasicButtons ()
	{
		SetOptions(
			false, // delete
			false, // resetchanges
			true, // select
			false, // back
			false, // exit
			"GLOBAL_UI_SELECT", // button name for select
			false // apply
		);
	}

    /// <summary>
    /// Hides every option button, while the select label is still reset.
    /// </summary>
    public void ShowSpecialButtons()
    {
        SetOptions(
            false, // delete
            false, // resetchanges
            false, // select
            false, // back
            false, // exit
            "GLOBAL_UI_SELECT", // button name for select
            false // apply
        );
    }
    
	public override void UpdateAcceptingInput ()
	{
		base.UpdateAcceptingInput ();
		
		m_buttons.UpdateAcceptingInput(AcceptingInput);
		m_videoSettings.UpdateAcceptingInput(AcceptingInput);
		m_saveSelection.UpdateAcceptingInput(AcceptingInput);
		m_options.UpdateAcceptingInput(AcceptingInput);
	}
	
	public void SetControlScheme ()
	{
		m_controlsSettings.SetControlType();
		m_videoSettings.SetControlType();
		m_saveSelection.SetControlType();
	}

	public void VideoPressed ()
	{
		m_buttons.gameObject.SetActive(false);
		m_videoSettings.Setup();
	}

	public void AudioPressed ()
	{
		m_buttons.gameObject.SetActive(false);
		m_audioSettings.Setup();
		m_languageSettings.Setup();
	}

	public void ResetAudioLanguage()
	{
		m_audioSettings.ResetToDefaultPressed ();
		m_languageSettings.ResetToDefaults ();
	}
	
	public void ControlsPressed ()
	{
		m_buttons.gameObject.SetActive(false);
		m_controlsSettings.Setup();
	}

	public void SavesPressed ()
	{
		m_buttons.gameObject.SetActive(false);
		m_saveSelection.Setup();
		SetOptions(
			false, // delete
			false, // resetchanges
			true, // select
			true, // back
			false, // exit
			"GLOBAL_UI_SELECT", // button name for select
			false // apply
		);

		// Starts the save list on its first entry.
		m_saveSelection.m_savesMenu.SetCurrentToFirst();
	}

	public void AccountSwitchPressed()
	{
		// Ignored while the game is in video mode.
		if(T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kVideo)
			return;

		T_6BD00C7B mm = T_E7B3064D.Singleton.GetWindow<T_6BD00C7B>("MainMenuWindow");
		if (mm != null)
		{
			mm.OpenAccountSwitcher();
		}
	}

	public void SaveSelected ()
	{
		m_saveSelection.gameObject.SetActive(false);

		ShowBaseMenu();
        
        // Lets other windows reset for the newly selected save.
        T_A6E913D1.Instance.m_dawnUI.ResetWindowsForUserDataChange();
	}
	
	public void HowToPlayPressed ()
	{
		T_E7B3064D.Singleton.OpenWindow("HowToPlayWindow", false);
	}
	
	public void HelpPressed ()
	{
	}

    public void ShowOptions()
    {
        m_options.Show();
    }

    public void SetOptions(
		bool delete = false,
		bool resetChanges = false,
		bool select = false,
		bool back = false,
		bool exit = false,
		string selectLabel = "GLOBAL_UI_SELECT",
		bool apply = false
		)
	{
		m_options.SetVisible((int)eSettingsOptions.kSelect, select, false);
		// The label key is written even when select is hidden.
		m_options.m_buttons[(int)eSettingsOptions.kSelect].m_label.textKey = selectLabel;
		
		m_options.SetVisible((int)eSettingsOptions.kResetChanges, exit, false);
		m_options.SetVisible((int)eSettingsOptions.kDelete, back, true);
		m_options.SetVisible((int)eSettingsOptions.kApply, apply, true);
	}

	public void HideOptions()
	{
		m_options.Hide();
	}
	
	public void ExitPressed ()
	{
		CloseWindow();
		T_E7B3064D.Singleton.CloseWindow("PauseWindow");
	}
	
	public override void Back()
	{
		if (!AcceptingInput)
			return;

		// Panels are checked in this order, and only the first active one handles Back; each
		// panel's Back returns true when it is ready to leave.
		if ( m_saveSelection.gameObject.activeInHierarchy )
		{
			if ( m_saveSelection.Back() )
			{
				ShowBaseMenu();
			}
		}
		else if ( m_videoSettings.gameObject.activeInHierarchy )
		{
			if ( m_videoSettings.Back() )
			{
				ShowBaseMenu();
			}
		}
		else if ( m_audioSettings.gameObject.activeInHierarchy )
		{
			if ( m_audioSettings.Back() )
			{
				ShowBaseMenu();
				// Audio and controls changes are persisted on leaving; the video and saves
				// branches call no save here.
				T_4374D5FF.Save();
			}
		}
		else if ( m_controlsSettings.gameObject.activeInHierarchy )
		{
			if ( m_controlsSettings.Back() )
			{
				ShowBaseMenu();
				T_4374D5FF.Save();
			}
		}
		else
        {
            CloseWindow();

		    // The pause window is preferred; the main menu is set up again only when no pause
		    // window is open.
		    if ( T_E7B3064D.Singleton.IsWindowOpen("PauseWindow") )
		    {
			    T_E7AEA2C5 pauseWindow = T_E7B3064D.Singleton.GetWindow<T_E7AEA2C5>("PauseWindow");
			    pauseWindow.ShowMenu();
			}
            else if (T_E7B3064D.Singleton.IsWindowOpen("MainMenuWindow"))
            {
                T_6BD00C7B mainMenuWindow = T_E7B3064D.Singleton.GetWindow<T_6BD00C7B>("MainMenuWindow");
                mainMenuWindow.m_mainMenu.Setup();
            }
		}
	}
	
	public override void _Close ()
	{
		base._Close ();
		
		// Only when the main menu is still open is T_4A9DF98D.GetScrollText(false) called.
		if ( T_E7B3064D.Singleton.IsWindowOpen("MainMenuWindow") )
		{
			T_4A9DF98D.GetScrollText(false);
		}
	}

	public override void ResetWindow ()
	{
		base.ResetWindow ();
		
		// Hides the button list and all panels; callers such as OnOpen show the base menu
		// afterwards.
		m_buttons.gameObject.SetActive(false);
		m_videoSettings.gameObject.SetActive(false);
		m_audioSettings.gameObject.SetActive(false);
		m_controlsSettings.gameObject.SetActive(false);
		m_saveSelection.gameObject.SetActive(false);
	}
	
	public override void HandleControllerUnpause ()
	{
		m_saveSelection.DenyTrash();
	}
}
