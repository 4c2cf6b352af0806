/*
 * Runs a window that pauses the game and offers resume, settings, reload, quit to main menu and
 * exit. OnOpen looks up the settings window, shows the buttons that suit the current game mode,
 * pauses the game, starts the looping menu music and pauses the major-choice voice. While a save
 * is running, the reload, main-menu and exit buttons are dimmed and their handlers return early. A
 * coroutine clears that lock when the save ends, or after ten seconds. _Close undoes the rest: it
 * unpauses the game unless a MovieWindow is open, stops the menu music and resumes the
 * major-choice voice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets._1CC59503E;

public class T_E7AEA2C5 : T_7D0B406F
{
	public T_E7AEA2C5()
	{
	}

	public override void Awake()
	{
		base.Awake();
		// Removed again in OnDestroy, so the static event never calls back into a destroyed
		// window.
		UICamera.onSchemeChange += SetControlType;
		SetControlType();
		// Static and rebuilt on each Awake; OnOpen passes it to PlaySound.
		T_E7AEA2C5.s_pauseMenuMusic = new T_E8819104.CriPlayParams("PauseMusic", "Global", null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false, null, 0f, string.Empty, string.Empty);
		// ShowMenu never hides index 4, so the exit button stays visible in every game mode.
		this.m_buttons.m_buttons[4].gameObject.SetActive(true);
	}

	private void OnDestroy()
	{
		UICamera.onSchemeChange -= SetControlType;
	}

	public void Init()
	{
		// Fetched once and cached. ShowMenu and Back read this field, and OnOpen calls Init first
		// so that it is set by then.
		if (this.m_settingsWindow == null)
		{
			this.m_settingsWindow = T_E7B3064D.Singleton.GetWindow<T_CCEFA2EA>("DarkSettingsWindow");
		}
	}

	public override void OnOpen()
	{
		base.OnOpen();
		this.Init();
		this.ShowMenu();
		if (T_E8819104.Singleton)
		{
			// The token is passed by ref along with the previous ID. The new ID is kept so that
			// _Close can find this voice and stop it.
			T_E7AEA2C5.s_pauseMenuTokenID = T_E8819104.Singleton.PlaySound(T_E7AEA2C5.s_pauseMenuMusic, ref T_E7AEA2C5.m_pauseMenuToken, T_E7AEA2C5.s_pauseMenuTokenID, 0L, 0.3f, false);
			// ShowMenu paused the game's sounds, new ones included; the menu's own music plays.
			T_E8819104.Singleton.UnpauseSound(ref T_E7AEA2C5.m_pauseMenuToken, T_E7AEA2C5.s_pauseMenuTokenID);
		}
		// This voice is paused here, and _Close unpauses it through the same static token and ID.
		T_E8819104.PlayBackToken majorChoicetoken = T_9DE30DF7.s_MajorChoicetoken;
		if (majorChoicetoken != null && majorChoicetoken.GetVoice(T_9DE30DF7.s_MajorChoiceTokenID) != null)
		{
			majorChoicetoken.GetVoice(T_9DE30DF7.s_MajorChoiceTokenID).Pause(T_9DE30DF7.s_MajorChoiceTokenID);
		}
	}

	public void ShowMenu()
	{
		this.UpdateAcceptingInput();
		this.m_buttons.gameObject.SetActive(true);
		// Button indices follow the order of ePauseButtons. Video mode hides reload and main menu,
		// and zen jukebox mode hides reload and settings. Only the final branch turns buttons 1 to
		// 3 back on after an earlier open hid them.
		if (T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kVideo)
		{
			this.m_buttons.m_buttons[2].gameObject.SetActive(false);
			this.m_buttons.m_buttons[3].gameObject.SetActive(false);
		}
		else if (T_A6E913D1.Instance.m_gameModeManager.zenJukeboxMode)
		{
			this.m_buttons.m_buttons[2].gameObject.SetActive(false);
			this.m_buttons.m_buttons[1].gameObject.SetActive(false);
		}
		else
		{
			this.m_buttons.m_buttons[2].gameObject.SetActive(true);
			this.m_buttons.m_buttons[1].gameObject.SetActive(true);
			this.m_buttons.m_buttons[3].gameObject.SetActive(true);
		}
		// Dims reload, main menu and exit to half alpha and sets the lock that their handlers
		// check. Any earlier wait is stopped first so that only one coroutine clears the lock.
		if (T_A6E913D1.Instance.m_saveManager.IsProcessingSaveOperation())
		{
			this.m_isSaveInProgress = true;
			this.m_buttons.m_buttons[2].m_label.alpha = 0.5f;
			this.m_buttons.m_buttons[3].m_label.alpha = 0.5f;
			this.m_buttons.m_buttons[4].m_label.alpha = 0.5f;
			if (this.m_saveWaitRoutine != null)
			{
				T_A6E913D1.Instance.StopCoroutine(this.m_saveWaitRoutine);
			}
			// The coroutine runs on the shared instance, not on this window, so it has to be
			// stopped through that instance, as ClearSaveLock does.
			this.m_saveWaitRoutine = T_A6E913D1.Instance.StartCoroutine(this.WaitForSaveToFinish());
		}
		this.m_buttons.RefreshButtons();
		this.m_buttons.enabled = true;
		// OpenSettings hides the buttons and options. Reopening shows them again and closes any
		// settings window left open, so the two never show together.
		if (T_E7B3064D.Singleton.IsWindowOpen(this.m_settingsWindow))
		{
			T_E7B3064D.Singleton.CloseWindow(this.m_settingsWindow);
		}
		// _Close releases this pause by passing false with the same kPauseWindow cause.
		T_A6E913D1.Instance.PauseGame(true, T_A6E913D1.ePauseCause.kPauseWindow, true);
		this.m_panel.alpha = 1f;
		this.m_options.gameObject.SetActive(true);
	}

	private IEnumerator WaitForSaveToFinish()
	{
		// Real time is used because Time.time stops while the game is paused. If the save never
		// ends, the loop breaks once ten real seconds have passed and the lock is cleared anyway.
		float timeAtStart = Time.realtimeSinceStartup;
		while (T_A6E913D1.Instance.m_saveManager.IsProcessingSaveOperation())
		{
			yield return null;
			// Once the save reports done, two more frames pass before the loop condition is
			// checked again and the loop exits.
			if (!T_A6E913D1.Instance.m_saveManager.IsProcessingSaveOperation())
			{
				yield return null;
				yield return null;
			}
			if (timeAtStart + 10f < Time.realtimeSinceStartup)
			{
				break;
			}
		}
		// Nulled before ClearSaveLock so that ClearSaveLock does not call StopCoroutine on the
		// coroutine that is still running it.
		this.m_saveWaitRoutine = null;
		this.ClearSaveLock();
		yield break;
	}

	/// <summary>
	/// Called both when the wait coroutine ends and from _Close, so closing the window mid-save
	/// also restores full alpha and unlocks the buttons.
	/// </summary>
	private void ClearSaveLock()
	{
		if (this.m_saveWaitRoutine != null)
		{
			T_A6E913D1.Instance.StopCoroutine(this.m_saveWaitRoutine);
			this.m_saveWaitRoutine = null;
		}
		this.m_isSaveInProgress = false;
		this.m_buttons.m_buttons[2].m_label.alpha = 1f;
		this.m_buttons.m_buttons[3].m_label.alpha = 1f;
		this.m_buttons.m_buttons[4].m_label.alpha = 1f;
	}

	public void SetControlType()
	{
	}

	public override void UpdateAcceptingInput()
	{
		base.UpdateAcceptingInput();
		this.m_buttons.UpdateAcceptingInput(this.AcceptingInput);
		this.m_options.UpdateAcceptingInput(this.AcceptingInput);
	}

	public void ExitPressed()
	{
		// Does nothing while T_55D727DD.IsKeybinding() returns true. Otherwise it closes the
		// settings window by name and then this window.
		if (!T_55D727DD.IsKeybinding())
		{
			T_E7B3064D.Singleton.CloseWindow("DarkSettingsWindow");
			this.CloseWindow();
		}
	}

	public void BackPressed()
	{
		this.Back();
	}

	public void Resume()
	{
		this.CloseWindow();
	}

	public void ShowHowTo()
	{
		T_E7B3064D.Singleton.OpenWindow("HowToPlayWindow", false);
	}

	public void OpenSettings()
	{
		this.m_buttons.gameObject.SetActive(false);
		this.m_options.gameObject.SetActive(false);
		T_E7B3064D.Singleton.OpenWindow("DarkSettingsWindow", false);
	}

	public void ReloadCheckpoint()
	{
		// Blocked both by the save lock and by the static s_blockReloading flag.
		if (this.m_isSaveInProgress)
		{
			return;
		}
		if (!T_E7AEA2C5.s_blockReloading)
		{
			T_A6E913D1.Instance.Restart();
			this.CloseWindow();
		}
	}

	public void OpenMainMenu()
	{
		if (this.m_isSaveInProgress)
		{
			return;
		}
		// Zen jukebox mode quits to the menu without asking. Other modes show a confirm popup,
		// using localization keys or English text depending on s_useLocalization, with ConfirmQuit
		// as the confirm action and no cancel action.
		if (T_A6E913D1.Instance.m_gameModeManager.zenJukeboxMode)
		{
			this.ConfirmQuit();
		}
		else if (T_A7F32A9D.s_useLocalization)
		{
			T_7240AD8F.Singleton.EnableLocalizedPopup("GLOBAL_CODE_QUIT", "GLOBAL_CODE_QUITMAINMENU", "GLOBAL_CODE_CONFIRM", "GLOBAL_CODE_CANCEL", new Action(this.ConfirmQuit), null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
		}
		else
		{
			T_7240AD8F.Singleton.EnablePopup("Quit?", "Quit to main menu? All unsaved progress will be lost.", "Confirm", "Cancel", new Action(this.ConfirmQuit), null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
		}
	}

	public void ConfirmQuit()
	{
		T_A6E913D1.Instance.ReturnToSpecificMenu(T_A6E913D1.eReturnToMenuOptions.kNone, true);
	}

	public void ExitGamePressed()
	{
		if (this.m_isSaveInProgress)
		{
			return;
		}
		// Exiting always asks first. Only the message differs between zen jukebox mode and other
		// modes.
		if (T_A6E913D1.Instance.m_gameModeManager.zenJukeboxMode)
		{
			if (T_A7F32A9D.s_useLocalization)
			{
				T_7240AD8F.Singleton.EnableLocalizedPopup("GLOBAL_CODE_QUIT", "GLOBAL_CODE_QUITMSG", "GLOBAL_CODE_CONFIRM", "GLOBAL_CODE_CANCEL", new Action(this.ConfirmExitGame), null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
			else
			{
				T_7240AD8F.Singleton.EnablePopup("Quit?", "Quit Game?", "Confirm", "Cancel", new Action(this.ConfirmExitGame), null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
			}
		}
		else if (T_A7F32A9D.s_useLocalization)
		{
			T_7240AD8F.Singleton.EnableLocalizedPopup("GLOBAL_CODE_QUIT", "PAUSE_CODE_EXITGAMEMSG", "GLOBAL_CODE_CONFIRM", "GLOBAL_CODE_CANCEL", new Action(this.ConfirmExitGame), null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
		}
		else
		{
			T_7240AD8F.Singleton.EnablePopup("Quit?", "Quit Game? All unsaved progress will be lost.", "Confirm", "Cancel", new Action(this.ConfirmExitGame), null, eGameInput.kMenuSelect, eGameInput.kMenuBack, false, null, false);
		}
	}

	public void ConfirmExitGame()
	{
		Application.Quit();
	}

	public override void Back()
	{
		// While the settings window is active, Back goes to it. If that closes it, the buttons and
		// options that OpenSettings hid are shown again.
		if (this.m_settingsWindow.gameObject.activeInHierarchy)
		{
			this.m_settingsWindow.Back();
			if (!this.m_settingsWindow.gameObject.activeInHierarchy)
			{
				this.m_buttons.gameObject.SetActive(true);
				this.m_options.gameObject.SetActive(true);
			}
		}
		else
		{
			base.Back();
		}
	}

	public override void _Close()
	{
		base._Close();
		this.ClearSaveLock();
		// The singletons are null-checked. The game stays paused while a MovieWindow is open.
		if (T_E7B3064D.Singleton && !T_E7B3064D.Singleton.IsWindowOpen("MovieWindow") && T_A6E913D1.Instance != null)
		{
			T_A6E913D1.Instance.PauseGame(false, T_A6E913D1.ePauseCause.kPauseWindow, false);
		}
		// Fades the music out over 0.3 s, the same length passed when it started in OnOpen.
		if (T_E7AEA2C5.m_pauseMenuToken != null && T_E7AEA2C5.m_pauseMenuToken.GetVoice(T_E7AEA2C5.s_pauseMenuTokenID) != null)
		{
			T_E7AEA2C5.m_pauseMenuToken.GetVoice(T_E7AEA2C5.s_pauseMenuTokenID).Stop(T_E7AEA2C5.s_pauseMenuTokenID, 0.3f);
		}
		T_E8819104.PlayBackToken majorChoicetoken = T_9DE30DF7.s_MajorChoicetoken;
		uint majorChoiceTokenID = T_9DE30DF7.s_MajorChoiceTokenID;
		if (majorChoicetoken != null && majorChoicetoken.GetVoice(majorChoiceTokenID) != null)
		{
			majorChoicetoken.GetVoice(majorChoiceTokenID).Unpause(majorChoiceTokenID);
		}
	}

	public override void HandleControllerUnpause()
	{
		this.CloseWindow();
	}

	/// <summary>
	/// Static and checked by ReloadCheckpoint; while true, reloading does nothing.
	/// </summary>
	public static bool s_blockReloading = false;

	public T_51AF6A60 m_buttons;

	public T_1FBA79F9 m_options;

	private bool m_isSaveInProgress;

	private Coroutine m_saveWaitRoutine;

	private T_CCEFA2EA m_settingsWindow;

	/// <summary>
	/// The music parameters, token and ID are static, so all instances share one playing voice.
	/// </summary>
	public static T_E8819104.CriPlayParams s_pauseMenuMusic;

	public static T_E8819104.PlayBackToken m_pauseMenuToken;

	public static uint s_pauseMenuTokenID;

	/// <summary>
	/// Its order matches the indices used on m_buttons.m_buttons.
	/// </summary>
	private enum ePauseButtons
	{
		kResume,
		kSettings,
		kReload,
		kMainMenu,
		kExitGame
	}
}
