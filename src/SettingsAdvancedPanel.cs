/*
 * Runs the advanced video settings panel: seven option selectors edit a pending RenderSettings
 * copy, and Apply or Reset pushes it to the T_1005C221.T_A00AC79F settings and starts a timed
 * confirmation popup. The countdown runs as a coroutine on GameManager. If the player does not
 * confirm before it ends, Update reverts the change: after a normal apply it restores the stored
 * prefs, and after a reset it replays the snapshot kept in m_priorSettings. Confirming saves the
 * settings and takes a new snapshot. Display mode and resolution are applied through coroutines
 * with one frame between steps.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SettingsAdvancedPanel : MonoBehaviour
{
	/// <summary>
	/// Seconds the confirmation popup waits before the change is reverted. The popup text shows the
	/// rounded-up remaining time, so a fresh countdown reads 15.
	/// </summary>
	private const float kTimeToRevert = 15; //static time to revert the change if no actions occur
	private const int kWindowedMode = 0;
	private const int kFullScreenMode = 1;
	
	private const int kFullScreenHighestRefresh = 1;
	
	private const int kHighPerformanceQualityLevel = 1;
	
	public VideoSettingsPanel m_videoSettings; //main panel
	
	//UI containers
	public SettingsCategoryUI m_detailModeUI;
	public SettingsCategoryUI m_ScreenResolutionUI;
	public SettingsCategoryUI m_DisplayModeUI;
	public SettingsCategoryUI m_VSyncUI;
	public SettingsCategoryUI m_AntiAlisasingFXAAUI;
	public SettingsCategoryUI m_EffectQualityUI;
	public SettingsCategoryUI m_ShadowQualityUI;

	/// <summary>
	/// Pending values edited by the selectors. They reach the engine only through ApplySettings and
	/// the resolution coroutines.
	/// </summary>
	public RenderSettings m_renderSettings = new RenderSettings();
	/// <summary>
	/// Set by every selector handler and cleared on confirm or back. StepDetailMode uses it to
	/// choose which source decides the preset shown.
	/// </summary>
	public bool m_hasChanges;
	
	#region unimportant
	private CooldownTimer m_revertTimer = new CooldownTimer();
	
	//internals
	struct PriorSettings
	{
		public int detailMode;
		public int resolution;
		public int displayMode;
		public int vSync;
		public int AA;
		public int EFF;
		public int SHAD;
	}
	private PriorSettings m_priorSettings;
	
	/// <summary>
	/// Tells Update which revert to run when the countdown expires: true after ResetDefaults, false
	/// after ApplyPressed.
	/// </summary>
	private bool isReset = false;

	#endregion
	
	/// <summary>
	/// LoadAdvancedSettings must run before the snapshot, because its UpdateText call sets the
	/// selectors' CurrentOption values that the snapshot copies.
	/// </summary>
	public void Setup()
	{
		m_hasChanges = false;
		LoadAdvancedSettings();
		
		//allow the user to accept or reject the changes, if too little time is elapsed, the modif are reverted
		m_revertTimer.Init(kTimeToRevert);
		m_revertTimer.Reset();
		
		//records the initial setting type combination to display the open menus in advanced options
		m_priorSettings = new PriorSettings
		{
			detailMode = m_detailModeUI.CurrentOption,
			resolution = m_ScreenResolutionUI.CurrentOption,
			displayMode = m_DisplayModeUI.CurrentOption,
			vSync = m_VSyncUI.CurrentOption,
			AA = m_AntiAlisasingFXAAUI.CurrentOption,
			EFF = m_EffectQualityUI.CurrentOption,
			SHAD = m_ShadowQualityUI.CurrentOption
		};
	}
	
	//Reads the settings from weltevex, sets those values as current values in RenderSettings; Updates UI button texts with current values
	public void LoadAdvancedSettings()
	{
		//init with my current settings
		m_renderSettings.ReadSettingsFromWelteVex();
		//generate the resolutions in my RenderSettings like in UI code
		m_renderSettings.GenerateResolutions();
		//update UIbutton options to reflect the generated resolutions
		m_ScreenResolutionUI.m_optionText = m_renderSettings.m_resolutionsAsString.ToArray();
		// The option text keys are emptied at the same time the option texts are replaced with the
		// generated resolution strings.
		m_ScreenResolutionUI.m_optionTextKeys = new string[0];

		UpdateText();
	}
	
	//wait a while to revert unaccepted change
	public void Update()
	{
		// When the timer expires, it is reset and the popup is closed before reverting. Until
		// then, the popup body is rewritten each tick with the rounded-up seconds left, so 14.2
		// seconds shows as 15.
		if (m_revertTimer.Running)
		{
			m_revertTimer.Update(Time.deltaTime);
			if (m_revertTimer.IsElapsed)
			{
				m_revertTimer.Reset();
				AlertPanel.Singleton.DisablePopup();
				if (isReset)
				{
					OutsideApplyCanceled();
				}
				else
				{
					ApplyCanceled();
				}
			}
			else
			{		
				if (LocalizationManager.s_useLocalization)
				{
					AlertPanel.Singleton.m_popup.m_popupText.text = LocalizationManager.Get("SETTINGS_CODE_APPLYMSG").Replace("[time]",Mathf.CeilToInt(m_revertTimer.TimeRemaining).ToString());
				}
				else 
				{
					AlertPanel.Singleton.m_popup.m_popupText.text = "Do you want to keep your modifications? Initial settings will be restored in " + Mathf.CeilToInt(m_revertTimer.TimeRemaining).ToString() + " second(s).";
				}
			}
		}
	}
	
	/// <summary>
	/// Each selector's left and right events are wired here and removed in OnDisable. Removing a
	/// newly created Action works because C# delegates compare equal when they have the same target
	/// and method; without it, a re-enabled panel would receive every event twice.
	/// </summary>
	private void OnEnable()
	{
		m_detailModeUI.LeftOptionSelect += new Action<int>(SetQualityLevelDown);
		m_detailModeUI.RightOptionSelect += new Action<int>(SetQualityLevelUp);
		m_ScreenResolutionUI.LeftOptionSelect += new Action<int>(SetResolutionDown);
		m_ScreenResolutionUI.RightOptionSelect += new Action<int>(SetResolutionUp);
		m_DisplayModeUI.LeftOptionSelect += new Action<int>(SetDisplayModeDown);
		m_DisplayModeUI.RightOptionSelect += new Action<int>(SetDisplayModeUp);
		m_VSyncUI.LeftOptionSelect += new Action<int>(SetVSyncOff);
		m_VSyncUI.RightOptionSelect += new Action<int>(SetVSyncOn);
		m_AntiAlisasingFXAAUI.LeftOptionSelect += new Action<int>(SetAntiAlisasingFXAADown);
		m_AntiAlisasingFXAAUI.RightOptionSelect += new Action<int>(SetAntiAlisasingFXAAUp);
		m_EffectQualityUI.LeftOptionSelect += new Action<int>(SetEffectsQualityDown);
		m_EffectQualityUI.RightOptionSelect += new Action<int>(SetEffectsQualityUp);
		m_ShadowQualityUI.LeftOptionSelect += new Action<int>(SetShadowQualityDown);
		m_ShadowQualityUI.RightOptionSelect += new Action<int>(SetShadowQualityUp);
	}
	
	private void OnDisable()
	{
		m_detailModeUI.LeftOptionSelect -= new Action<int>(SetQualityLevelDown);
		m_detailModeUI.RightOptionSelect -= new Action<int>(SetQualityLevelUp);
		m_ScreenResolutionUI.LeftOptionSelect -= new Action<int>(SetResolutionDown);
		m_ScreenResolutionUI.RightOptionSelect -= new Action<int>(SetResolutionUp);
		m_DisplayModeUI.LeftOptionSelect -= new Action<int>(SetDisplayModeDown);
		m_DisplayModeUI.RightOptionSelect -= new Action<int>(SetDisplayModeUp);
		m_VSyncUI.LeftOptionSelect -= new Action<int>(SetVSyncOff);
		m_VSyncUI.RightOptionSelect -= new Action<int>(SetVSyncOn);
		m_AntiAlisasingFXAAUI.LeftOptionSelect -= new Action<int>(SetAntiAlisasingFXAADown);
		m_AntiAlisasingFXAAUI.RightOptionSelect -= new Action<int>(SetAntiAlisasingFXAAUp);
		m_EffectQualityUI.LeftOptionSelect -= new Action<int>(SetEffectsQualityDown);
		m_EffectQualityUI.RightOptionSelect -= new Action<int>(SetEffectsQualityUp);
		m_ShadowQualityUI.LeftOptionSelect -= new Action<int>(SetShadowQualityDown);
		m_ShadowQualityUI.RightOptionSelect -= new Action<int>(SetShadowQualityUp);
	}
	
	/// <summary>
	/// Reconfigures the window's option bar with the last flag set to true; ApplyConfirmed makes
	/// the same call with false.
	/// </summary>
	public void SettingHasChanged()
	{
		m_hasChanges = true;
		m_videoSettings.m_window.SetOptions(false, false, false, false, false, "GLOBAL_UI_SELECT", true);
	}
	
	/// <summary>
	/// The confirm popup is modal and hides the settings window, this panel's Update with it, so the
	/// countdown (and the resolution coroutines) run on the game manager.
	/// </summary>
	private IEnumerator RevertCountdown()
	{
		// The loop yields one frame before each Update call and ends once the timer no longer
		// reports Running.
		while (m_revertTimer.Running)
		{
			yield return null;
			Update();
		}
	}
	
	#region calls to UIManager
	/// <summary>
	/// Sets the display mode first and the resolution on the next frame, then announces the resize
	/// one frame later, all from the pending m_renderSettings values.
	/// </summary>
	private IEnumerator SetCurrentScreenResolution ()
	{
		yield return null;
		T_1005C221.T_A00AC79F.SetDisplayMode(m_renderSettings.m_displayMode, false);
		yield return null;
		T_1005C221.T_A00AC79F.SetScreenResolution(m_renderSettings.m_currentResolution, false);
		yield return null;
		ScreenResizeNotifier.onScreenResize.Invoke();
	}

	/// <summary>
	/// Same sequence as SetCurrentScreenResolution, but it reads the display mode and resolution
	/// from the stored prefs instead of the pending values.
	/// </summary>
	private IEnumerator SetIdolPrefResolution ()
	{
		yield return null;
		T_1005C221.T_A00AC79F.SetDisplayMode(T_1005C221.T_A00AC79F.GetIdolPrefDisplayMode(), false);
		yield return null;
		T_1005C221.T_A00AC79F.SetScreenResolution(T_1005C221.T_A00AC79F.GetIdolPrefResolution(), false);
		yield return null;
		ScreenResizeNotifier.onScreenResize.Invoke();
	}
	#endregion
	
	/// <summary>
	/// Order matters here. isReset is cleared so a timeout calls ApplyCanceled, and the countdown
	/// starts before the settings are pushed. ApplySettings covers vsync, FXAA, effects and shadows
	/// only; display mode and resolution follow through the coroutine.
	/// </summary>
	public void ApplyPressed()
	{
		isReset = false;
		m_videoSettings.m_window.HideOptions();
		m_revertTimer.Restart();
		GameManager.Instance.StartCoroutine(RevertCountdown());
		m_renderSettings.ApplySettings();
		GameManager.Instance.StartCoroutine(SetCurrentScreenResolution()); // wait for everything to update properly
		
		if (LocalizationManager.s_useLocalization)
		{
			AlertPanel.Singleton.EnablePopup(string.Empty, 
				//body
				LocalizationManager.Get("SETTINGS_CODE_APPLYMSG").Replace("[time]",Mathf.CeilToInt(kTimeToRevert).ToString()),
				//button texts
				LocalizationManager.Get("GLOBAL_CODE_CONFIRM"),
				LocalizationManager.Get("GLOBAL_CODE_CANCEL"),
				//callbacks
				new Action(ApplyConfirmed), new Action(ApplyCanceled),
				//buttons that close it
				eGameInput.kMenuSelect, eGameInput.kMenuBack);
		}
		else 
		{
			AlertPanel.Singleton.EnablePopup(string.Empty,
				//body
				"Do you want to keep your modifications? Initial settings will be restored in " + Mathf.CeilToInt(kTimeToRevert).ToString() + " seconds(s).",
				//button texts
				"Confirm",
				"Cancel",
				//callbacks
				new Action(ApplyConfirmed), new Action(ApplyCanceled),
				//buttons that close it
				eGameInput.kMenuSelect, eGameInput.kMenuBack);
		}
	}
	
	public void ApplyConfirmed()
	{
		// The confirmed selector state becomes the new baseline that a later cancelled reset
		// returns to.
		m_priorSettings = new PriorSettings
		{
			detailMode = m_detailModeUI.CurrentOption,
			resolution = m_ScreenResolutionUI.CurrentOption,
			displayMode = m_DisplayModeUI.CurrentOption,
			vSync = m_VSyncUI.CurrentOption,
			AA = m_AntiAlisasingFXAAUI.CurrentOption,
			EFF = m_EffectQualityUI.CurrentOption,
			SHAD = m_ShadowQualityUI.CurrentOption
		};
		
		isReset = false;
		m_revertTimer.Reset();
		m_renderSettings.SaveSettings();
		m_hasChanges = false;
		m_videoSettings.m_window.SetOptions(false, false, false, false, false, "GLOBAL_UI_SELECT", false);
		m_videoSettings.m_window.ShowOptions();
	}
	
	public void ApplyCanceled() //revert to the saved settings
	{
		isReset = false;
		m_revertTimer.Reset();
		// Restores the engine settings from prefs, and the coroutine then reapplies the display
		// mode and resolution stored there. UpdateText afterwards redraws the selectors from
		// m_renderSettings.
		m_renderSettings.RevertSettings();
		GameManager.Instance.StartCoroutine(SetIdolPrefResolution()); // wait for everything to update properly
		
		m_videoSettings.m_window.ShowOptions();

		UpdateText();
	}
	
	#region Values changed methods

	/// <summary>
	/// Both preset directions do the same thing: the selector's new index is cast to a quality
	/// level, and that level's preset overwrites the FXAA, effects, shadow and vsync values.
	/// </summary>
	private void SetQualityLevelUp (int _quality)
	{
		m_renderSettings.SetDetailMode((T_1005C221.QualityLevels)(_quality));
		
		SettingHasChanged();
		UpdateText();
	}

	private void SetQualityLevelDown (int _quality)
	{
		m_renderSettings.SetDetailMode((T_1005C221.QualityLevels)(_quality));
		
		SettingHasChanged();
		UpdateText();
	}

	/// <summary>
	/// The index refers to m_resolutions as built by GenerateResolutions, which fills the
	/// resolution selector's texts. Unlike the preset handlers, this one does not refresh the other
	/// selectors.
	/// </summary>
	public void SetResolutionUp(int _resolution)
	{
		m_renderSettings.SetScreenResolution(_resolution);
		SettingHasChanged();
	}
	
	public void SetResolutionDown(int _resolution)
	{
		m_renderSettings.SetScreenResolution(_resolution);
		SettingHasChanged();
	}
	
	public void SetDisplayModeUp(int _displaymode)
	{
		m_renderSettings.SetDisplayMode(_displaymode);
		SettingHasChanged();
	}
	
	public void SetDisplayModeDown(int _displaymode)
	{
		m_renderSettings.SetDisplayMode(_displaymode);
		SettingHasChanged();
	}
	
	public void SetVSyncOn(int _vsync)
	{
		m_renderSettings.SetVSync(_vsync);
		SettingHasChanged();
	}

	public void SetVSyncOff(int _vsync)
	{
		m_renderSettings.SetVSync(_vsync);
		SettingHasChanged();
	}
	
	/// <summary>
	/// Changing FXAA, effects or shadows can turn the combination into or out of a preset, so
	/// StepDetailMode recomputes the preset selector.
	/// </summary>
	public void SetAntiAlisasingFXAAUp(int _fxaa)
	{
		m_renderSettings.SetAntiAlisasingFXAA(_fxaa);
		SettingHasChanged();
		StepDetailMode();
	}

	public void SetAntiAlisasingFXAADown(int _fxaa)
	{
		m_renderSettings.SetAntiAlisasingFXAA(_fxaa);
		SettingHasChanged();
		StepDetailMode();
	}
	
	public void SetEffectsQualityUp(int _effects)
	{
		m_renderSettings.SetEffectsQuality(_effects);
		SettingHasChanged();
		StepDetailMode();
	}
	
	public void SetEffectsQualityDown(int _effects)
	{
		m_renderSettings.SetEffectsQuality(_effects);
		SettingHasChanged();
		StepDetailMode();
	}

	public void SetShadowQualityUp(int _shadow)
	{
		m_renderSettings.SetShadowQuality(_shadow);
		SettingHasChanged();
		StepDetailMode();
	}
	
	public void SetShadowQualityDown(int _shadow)
	{
		m_renderSettings.SetShadowQuality(_shadow);
		SettingHasChanged();
		StepDetailMode();
	}
	#endregion

	//set option to advanced if the uncommited combination is advanced
	private void StepDetailMode()
	{
		// Pending edits are judged from m_renderSettings; without them, the preset comes from the
		// engine's own CheckQualityLevel.
		if (m_hasChanges)
		{
			SetDetailModeUI(m_detailModeUI, (int)m_renderSettings.CheckQualityLevel());
		}
		else
		{
			SetDetailModeUI(m_detailModeUI, (int)T_1005C221.T_A00AC79F.CheckQualityLevel());
		}
	}

	//Update UI visuals according to this.settings (which already includes potential changes)
	public void UpdateText()
	{
		// The preset selector is set last, through StepDetailMode, so it can reflect the values
		// just shown. The resolution selector gets -1 when the current resolution has no match in
		// m_resolutions.
		SetDetailModeUI(m_AntiAlisasingFXAAUI, m_renderSettings.m_FXAALevel);
		SetDetailModeUI(m_EffectQualityUI, m_renderSettings.m_effectsLevel);
		SetDetailModeUI(m_ShadowQualityUI, m_renderSettings.m_shadowLevel);
		SetDetailModeUI(m_VSyncUI, m_renderSettings.m_vSync);
		SetDetailModeUI(m_ScreenResolutionUI, m_renderSettings.ResolutionIndex(m_renderSettings.m_resolutions, 
							m_renderSettings.m_currentResolution.width, m_renderSettings.m_currentResolution.height));
		SetDetailModeUI(m_DisplayModeUI, m_renderSettings.m_displayMode);
		StepDetailMode ();
	}
	
	private void SetDetailModeUI(SettingsCategoryUI target, int _index)
	{
		if(target != null)
		{
			// The component is looked up again on the target's own GameObject; a null target or a
			// missing component leaves that selector untouched.
			SettingsCategoryUI _comp = target.GetComponent<SettingsCategoryUI>();
			if(_comp != null)
			{
				_comp.SetCurrentOption(_index);				
			}
		}
	}

	//reset to default configuration
	public IEnumerator ResetDefaults()
	{
		Debug.Log("*******************Begin Reset**********************");
		// Must run as a coroutine. The defaults are set first, and the read waits one frame so
		// that it picks up the updated values.
		T_1005C221.T_A00AC79F.SetInitialSettings();

		Debug.Log("Reading from WelteVex");
		//wait a frame before querying qualitysettings - some stops didn't update right otherwise
		yield return null;
		//update my values from prefs 
		m_renderSettings.ReadSettingsFromWelteVex();

		Debug.Log("Update the displayed text: Waits 1 frame");
		//update the UI display; 
		UpdateText();

		Debug.Log("*******************End Reset**********************");		
		ScreenResizeNotifier.onScreenResize.Invoke();
		
		// The defaults are already live at this point, so the timed popup lets the player keep
		// them or go back to the snapshot.
		OutsideApplyReset();
	}
	
	/// <summary>
	/// Mirrors ApplyPressed but does not call ApplySettings, because the reset has already applied
	/// the values. It sets isReset, and its cancel callback is OutsideApplyCanceled.
	/// </summary>
	private void OutsideApplyReset() //close popup, start timer, open popup
	{
		isReset = true;
		m_videoSettings.m_window.HideOptions();
		m_revertTimer.Restart();
		GameManager.Instance.StartCoroutine(RevertCountdown());

		GameManager.Instance.StartCoroutine(SetCurrentScreenResolution()); // wait for everything to update properly

		if (LocalizationManager.s_useLocalization)
		{
			AlertPanel.Singleton.EnablePopup(string.Empty, 
				//body
				LocalizationManager.Get("SETTINGS_CODE_APPLYMSG").Replace("[time]",Mathf.CeilToInt(kTimeToRevert).ToString()),
				//button texts
				LocalizationManager.Get("GLOBAL_CODE_CONFIRM"),
				LocalizationManager.Get("GLOBAL_CODE_CANCEL"),
				//callbacks
				new Action(ApplyConfirmed), new Action(OutsideApplyCanceled),
				//buttons that close it
				eGameInput.kMenuSelect, eGameInput.kMenuBack);
		}
		else 
		{
			AlertPanel.Singleton.EnablePopup(string.Empty,
				//body
				"Do you want to keep your modifications? Initial settings will be restored in " + Mathf.CeilToInt(kTimeToRevert).ToString() + " seconds(s).",
				//button texts
				"Confirm",
				"Cancel",
				//callbacks
				new Action(ApplyConfirmed), new Action(OutsideApplyCanceled),
				//buttons that close it
				eGameInput.kMenuSelect, eGameInput.kMenuBack);
		}
	}
	
	private void OutsideApplyCanceled() //revert to priorSettings
	{
		// The preset is replayed first; the FXAA, effects and shadow values replayed after it then
		// overwrite the preset's values, ending with the exact snapshot. Every handler sets
		// m_hasChanges, and the ApplyConfirmed call at the end clears it.
		m_detailModeUI.SetCurrentOption(m_priorSettings.detailMode);
		SetQualityLevelUp(m_priorSettings.detailMode);
		
		m_ScreenResolutionUI.SetCurrentOption(m_priorSettings.resolution);
		SetResolutionUp(m_priorSettings.resolution);
		
		m_DisplayModeUI.SetCurrentOption(m_priorSettings.displayMode);
		SetDisplayModeUp(m_priorSettings.displayMode);
		
		m_VSyncUI.SetCurrentOption(m_priorSettings.vSync);
		SetVSyncOn(m_priorSettings.vSync);
	
		m_AntiAlisasingFXAAUI.SetCurrentOption(m_priorSettings.AA);
		SetAntiAlisasingFXAAUp(m_priorSettings.AA);
		
		m_EffectQualityUI.SetCurrentOption(m_priorSettings.EFF);
		SetEffectsQualityUp(m_priorSettings.EFF);
		
		m_ShadowQualityUI.SetCurrentOption(m_priorSettings.SHAD);
		SetShadowQualityUp(m_priorSettings.SHAD);
		
		// Pushes the replayed values and resolution, then confirms them. Confirming saves them and
		// takes the snapshot again from the restored selectors.
		m_renderSettings.ApplySettings();
		
		GameManager.Instance.StartCoroutine(SetCurrentScreenResolution()); // wait for everything to update properly
		ApplyConfirmed();
	}
	
	/// <summary>
	/// Shows or hides all seven selectors. They are registered with the navigation group only when
	/// shown and a group is given, from the preset selector down to shadows.
	/// </summary>
	public void Show(bool _val, IGoKeySelect _btns = null)
	{
		m_ScreenResolutionUI.gameObject.SetActive(_val);
		m_DisplayModeUI.gameObject.SetActive(_val);
		m_detailModeUI.gameObject.SetActive(_val);
		m_VSyncUI.gameObject.SetActive(_val);
		m_AntiAlisasingFXAAUI.gameObject.SetActive(_val);
		m_EffectQualityUI.gameObject.SetActive(_val);
		m_ShadowQualityUI.gameObject.SetActive(_val);
		
		if (_val && _btns != null)
		{
			_btns.AddButton(m_detailModeUI);
			_btns.AddButton(m_ScreenResolutionUI);
			_btns.AddButton(m_DisplayModeUI);
			_btns.AddButton(m_VSyncUI);
			_btns.AddButton(m_AntiAlisasingFXAAUI);
			_btns.AddButton(m_EffectQualityUI);
			_btns.AddButton(m_ShadowQualityUI);
		}
	}

	public void Back()
	{
		m_videoSettings.m_window.HideOptions();
		if (LocalizationManager.s_useLocalization)
		{	
			AlertPanel.Singleton.EnableLocalizedPopup(
				string.Empty,
				"SETTINGS_CODE_BACKMSG",
				"GLOBAL_CODE_CONFIRM",
				"GLOBAL_CODE_CANCEL",
				new Action(BackConfirmed),
				new Action(BackCanceled),
				eGameInput.kMenuSelect, eGameInput.kMenuBack);
		}
		else 
		{
			AlertPanel.Singleton.EnablePopup(string.Empty,
				//body
				"Some changes have been made. Abort modifications?",
				//button texts
				"Confirm",
				"Cancel",
				//callbacks
				new Action(BackConfirmed), new Action(BackCanceled),
				//buttons that close it
				eGameInput.kMenuSelect, eGameInput.kMenuBack);
		}
	}
	
	/// <summary>
	/// Discards pending edits by restoring the engine settings from prefs, clears the change flag,
	/// and leaves through the window's Back.
	/// </summary>
	public void BackConfirmed()
	{
		m_videoSettings.m_window.ShowOptions();
		m_renderSettings.RevertSettings();
		m_hasChanges = false;
		m_videoSettings.m_window.Back();
	}
	
	public void BackCanceled()
	{
		m_videoSettings.m_window.ShowOptions();
	}

	public class RenderSettings
	{
		public int m_displayMode;
		/// <summary>
		/// Values are option indexes. m_FXAALevel is kept in setting space and differs from the
		/// engine's FXAA value, while the other values are passed to the engine unchanged.
		/// </summary>
		public int m_vSync = 1;
		public int m_FXAALevel;
		public int m_LODLevel;
		public int m_effectsLevel;
		public int m_shadowLevel;
		
		public Resolution m_currentResolution;
		public List<Resolution> m_resolutions;
		public List<string> m_resolutionsAsString;

		/// <summary>
		/// Each table undoes the other: qualityToSetting[q] gives the setting, and settingToQuality
		/// turns it back into q. For example, engine FXAA 0 is stored as 1, and setting 0 is
		/// applied as 4.
		/// </summary>
		private static int[] settingToQuality = new int[] { 4, 0, 1, 2, 3 };
		private static int[] qualityToSetting = new int[] { 1, 2, 3, 4, 0 };
		
		public void GenerateResolutions()
		{
			m_currentResolution = T_1005C221.T_A00AC79F.GetCurrentScreenResolution();

			//generate resolutions and remove duplicates w/ different refresh rates
			if(m_resolutions == null) {
				// The list is reused if it already exists, so references handed out earlier stay
				// valid.
				m_resolutions = new List<Resolution>(Screen.resolutions);
			} else {
				m_resolutions.Clear();
				m_resolutions.AddRange(Screen.resolutions);
			}
			
			// Removes later entries whose size repeats an earlier one. For example, [1920x1080@60,
			// 1280x720@60, 1920x1080@144] keeps the first two. Walking i downward keeps the
			// indexes still to be visited valid after RemoveAt.
			for (int i = m_resolutions.Count-1; i >= 0; i--)
			{
				for (int j = i-1; j >= 0; j--)
				{
					if(m_resolutions[i].height == m_resolutions[j].height) {
						if(m_resolutions[i].width == m_resolutions[j].width) {
							m_resolutions.RemoveAt(i);
							break;
						}
					}
				}
			}
			
			//convert resolutions to string for the UI
			if(m_resolutionsAsString == null) {
				m_resolutionsAsString = new List<string>();
			} else {
				m_resolutionsAsString.Clear();
			}
			string _temp = string.Empty;
			for (int i = 0; i < m_resolutions.Count; i++)
			{
				// Strings line up by index with m_resolutions, for example "1920X1080".
				_temp = m_resolutions[i].width.ToString() + "X" + m_resolutions[i].height.ToString();
				m_resolutionsAsString.Add(_temp);
			}
		}
		
		public void ReadSettingsFromWelteVex()
		{
			m_currentResolution = T_1005C221.T_A00AC79F.GetCurrentScreenResolution();
			m_displayMode = T_1005C221.T_A00AC79F.GetDisplayMode();
			m_vSync = T_1005C221.T_A00AC79F.GetVSync();
			// The engine FXAA value must be 0 to 4 to index the table.
			m_FXAALevel = qualityToSetting[T_1005C221.T_A00AC79F.GetFXAA()];
			m_effectsLevel = T_1005C221.T_A00AC79F.GetEffectsQuality();
			m_shadowLevel = T_1005C221.T_A00AC79F.GetShadowQuality();
		}
		
		

		/// <summary>
		/// Returns the first index matching width and height, or -1 if none matches. The refresh
		/// rate is compared only when it is positive, so the default -1 ignores it.
		/// </summary>
		public int ResolutionIndex(List<Resolution> _source, int _width, int _height, int _refreshRate = -1)
		{
			int _found = -1;
			if(_refreshRate > 0)
			{
				for (int i = 0; i < _source.Count; i++)
				{
					if(_source[i].width == _width) {
						if(_source[i].height == _height) {
							if(_source[i].refreshRate == _refreshRate) {
								_found = i;
								break;
							}
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < _source.Count; i++)
				{
					if(_source[i].width == _width) {
						if(_source[i].height == _height) {
							_found = i;
							break;
						}
					}
				}
			}
			return _found;
		}
		
		//detect quality mode from settings
		public T_1005C221.QualityLevels CheckQualityLevel()
		{
			// In the first test, a matching FXAA, effects and shadow level with vsync on returns
			// that level cast to QualityLevels. In the second, kLow's values (FXAA setting 0,
			// effects 0, shadows 0, vsync 0) fail the first test, because settingToQuality[0] is
			// 4, and match here instead. Anything else is kCustom.
			if (settingToQuality[m_FXAALevel] == m_effectsLevel && m_effectsLevel == m_shadowLevel && m_vSync == 1) {
				return (T_1005C221.QualityLevels)m_shadowLevel;
			}
			if (m_FXAALevel == qualityToSetting[4] && m_effectsLevel == m_shadowLevel && m_effectsLevel == 0 && m_vSync == 0) { //fxaa off
				return T_1005C221.QualityLevels.kLow;
			}
			return T_1005C221.QualityLevels.kCustom;
		}
		
		//Preset change settings
		public void SetDetailMode(T_1005C221.QualityLevels _quality) 
		{
			switch (_quality)
			{
				case T_1005C221.QualityLevels.kLow:
					m_FXAALevel = qualityToSetting[4];
					m_effectsLevel = 0;
					m_shadowLevel = 0;
					m_vSync = 0;
					break;
				case T_1005C221.QualityLevels.kMedium:
					m_FXAALevel = qualityToSetting[1];
					m_effectsLevel = 1;
					m_shadowLevel = 1;
					m_vSync = 1;
					break;
				case T_1005C221.QualityLevels.kHigh:
					m_FXAALevel = qualityToSetting[2];
					m_effectsLevel = 2;
					m_shadowLevel = 2;
					m_vSync = 1;
					break;
				case T_1005C221.QualityLevels.kHella:
					m_FXAALevel = qualityToSetting[3];
					m_effectsLevel = 3;
					m_shadowLevel = 3;
					m_vSync = 1;
					break;
				// kCustom leaves every value as it is.
				case T_1005C221.QualityLevels.kCustom:
					break;
			}
		}
		
		public void SetDisplayMode(int _displayMode) //fullscreen/windowed
		{
			m_displayMode = _displayMode;
		}
		public void SetVSync (int _vSync) //V-sync on off
		{
			m_vSync = _vSync;
		}
		
		public void SetAntiAlisasingFXAA(int _level) //FXAA
		{
			SetDetailMode(T_1005C221.QualityLevels.kCustom);
			m_FXAALevel = _level;
		}
		public void SetEffectsQuality(int _level) //Eff
		{
			SetDetailMode(T_1005C221.QualityLevels.kCustom);
			m_effectsLevel = _level;
		}
		public void SetShadowQuality(int _level) //Shad
		{
			SetDetailMode(T_1005C221.QualityLevels.kCustom);
			m_shadowLevel = _level;
		}
		
		public void SetScreenResolution(int _resolution)
		{
			// Requires GenerateResolutions to have filled m_resolutions and the index to be in
			// range.
			m_currentResolution = m_resolutions[_resolution];
		}
		
		//choose parameters
		public void ApplySettings()
		{
			T_1005C221.T_A00AC79F.SetVSync(m_vSync, false);
			// Converts the stored FXAA setting back to the engine's value, so stored 0 is applied
			// as 4.
			T_1005C221.T_A00AC79F.SetFXAA(settingToQuality[m_FXAALevel], false); //offset done here
			T_1005C221.T_A00AC79F.SetEffectsQuality(m_effectsLevel, false);
			T_1005C221.T_A00AC79F.SetShadowQuality(m_shadowLevel, false);
		}
		
		public void SaveSettings()
		{
			T_1005C221.T_A00AC79F.SaveSettings();
		}
		
		public void RevertSettings()
		{
			T_1005C221.T_A00AC79F.ResetAllSettingsFromPrefs();
		}
	}
}
