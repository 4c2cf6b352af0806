/*
 * Runs a brightness adjustment screen. Setup hides the other windows and switches off each enabled
 * PostEffectsBase component and each enabled listed profile model on T_34182F31.main, remembering
 * which ones it touched, then maps the current brightness onto the slider. Moving the slider
 * writes a new brightness at once through OnSliderChange. ApplyPressed runs from Update on select
 * or back input, or from Back; it closes the screen, undoes Setup step by step, and saves. Setup
 * must run before ApplyPressed, or the restore lists are empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets._1CC59503E;
using UnityEngine.PostProcessing;

public class T_32770A6A : MonoBehaviour
{
	public UISlider m_slider;
	public UILabel m_directions;
	public UILabel m_applyIconLabel;
	public UILabel m_apply;
	public UITable m_applyTable;
	public T_B690063F m_videoSettings;

	private T_8685BA8F m_screenEffect;

	private T_D25B278 m_window;

	/// <summary>
	/// Ends of the slider range: slider 0 means brightness 0.5 and slider 1 means 2. Setup and
	/// OnSliderChange use the literal numbers, so changing these constants only affects
	/// ResetToDefault.
	/// </summary>
	private const float m_startingValue = 0.5f;

	private const float m_maxValue = 2f;

	private float m_newValue = 1f;

	/// <summary>
	/// Effects this screen switched off, so ApplyPressed re-enables exactly these and leaves
	/// effects that were already off alone.
	/// </summary>
	private List<UnityStandardAssets.ImageEffects.PostEffectsBase> m_fxDisabled = new List<UnityStandardAssets.ImageEffects.PostEffectsBase>();

	/// <summary>
	/// Profile models this screen blocked; ApplyPressed only unblocks them, since Setup never
	/// touches their enabled flag.
	/// </summary>
	private List<PostProcessingModel> m_effectsDisabled = new List<PostProcessingModel>();

	/// <summary>
	/// Looked up from the parents once and cached; a null result is looked up again on the next
	/// read.
	/// </summary>
	private T_D25B278 m_settingsWindow
	{
		get
		{
			if (m_window == null)
			{
				m_window = GetComponentInParent<T_D25B278>();
			}
			return m_window;
		}
	}

	public void Setup()
	{
		SetControlType();
		m_screenEffect = T_34182F31.main.GetComponent<T_8685BA8F>();
		if (m_screenEffect != null)
		{
			m_screenEffect.enabled = true;
		}
		m_fxDisabled.Clear();
		UnityStandardAssets.ImageEffects.PostEffectsBase[] components = T_34182F31.main.GetComponents<UnityStandardAssets.ImageEffects.PostEffectsBase>();
		if (components != null)
		{
			for (int i = 0; i < components.Length; i++)
			{
				// Only enabled effects are recorded, so an effect that was already off stays off
				// after apply.
				if (components[i].enabled)
				{
					components[i].enabled = false;
					m_fxDisabled.Add(components[i]);
				}
			}
		}
		m_effectsDisabled.Clear();
		PostProcessingBehaviour component = T_34182F31.main.GetComponent<PostProcessingBehaviour>();
		// Models are blocked rather than disabled, so the enabled flag checked here stays as
		// configured.
		if (component != null && component.profile != null)
		{
			if (component.profile.ambientOcclusion != null && component.profile.ambientOcclusion.enabled)
			{
				m_effectsDisabled.Add(component.profile.ambientOcclusion);
				component.profile.ambientOcclusion.blocked = true;
			}
			if (component.profile.antialiasing != null && component.profile.antialiasing.enabled)
			{
				m_effectsDisabled.Add(component.profile.antialiasing);
				component.profile.antialiasing.blocked = true;
			}
			if (component.profile.bloom != null && component.profile.bloom.enabled)
			{
				m_effectsDisabled.Add(component.profile.bloom);
				component.profile.bloom.blocked = true;
			}
			if (component.profile.chromaticAberration != null && component.profile.chromaticAberration.enabled)
			{
				m_effectsDisabled.Add(component.profile.chromaticAberration);
				component.profile.chromaticAberration.blocked = true;
			}
			if (component.profile.colorStrokes != null && component.profile.colorStrokes.enabled)
			{
				m_effectsDisabled.Add(component.profile.colorStrokes);
				component.profile.colorStrokes.blocked = true;
			}
			if (component.profile.debugViews != null && component.profile.debugViews.enabled)
			{
				m_effectsDisabled.Add(component.profile.debugViews);
				component.profile.debugViews.blocked = true;
			}
			if (component.profile.depthOfField != null && component.profile.depthOfField.enabled)
			{
				m_effectsDisabled.Add(component.profile.depthOfField);
				component.profile.depthOfField.blocked = true;
			}
			if (component.profile.eyeAdaptation != null && component.profile.eyeAdaptation.enabled)
			{
				m_effectsDisabled.Add(component.profile.eyeAdaptation);
				component.profile.eyeAdaptation.blocked = true;
			}
			if (component.profile.fog != null && component.profile.fog.enabled)
			{
				m_effectsDisabled.Add(component.profile.fog);
				component.profile.fog.blocked = true;
			}
			if (component.profile.motionBlur != null && component.profile.motionBlur.enabled)
			{
				m_effectsDisabled.Add(component.profile.motionBlur);
				component.profile.motionBlur.blocked = true;
			}
			if (component.profile.screenSpaceReflection != null && component.profile.screenSpaceReflection.enabled)
			{
				m_effectsDisabled.Add(component.profile.screenSpaceReflection);
				component.profile.screenSpaceReflection.blocked = true;
			}
			if (component.profile.userLut != null && component.profile.userLut.enabled)
			{
				m_effectsDisabled.Add(component.profile.userLut);
				component.profile.userLut.blocked = true;
			}
			if (component.profile.vfog != null && component.profile.vfog.enabled)
			{
				m_effectsDisabled.Add(component.profile.vfog);
				component.profile.vfog.blocked = true;
			}
			if (component.profile.vignette != null && component.profile.vignette.enabled)
			{
				m_effectsDisabled.Add(component.profile.vignette);
				component.profile.vignette.blocked = true;
			}
		}
		// Fades the current windows to zero, then gives the settings window full alpha back so it
		// alone stays visible.
		T_E7B3064D.Singleton.SetAlphaOnCurrentWindows(0f, true);
		if (m_settingsWindow != null)
		{
			m_settingsWindow.m_panel.alpha = 1f;
		}
		m_newValue = T_1005C221.T_429306B8.GetBrightness();
		// This is the inverse of the Lerp in OnSliderChange: brightness 1 gives (1 - 0.5) / 1.5 ≈
		// 0.333.
		m_slider.value = (m_newValue - 0.5f) / 1.5f;
		T_7240AD8F.s_uiCamera3D.enabled = false;
		UICamera.selectedObject = m_slider.gameObject;
		// Pan input goes to the slider until ApplyPressed or UpdateAcceptingInput(false) removes
		// this handler.
		UICamera.onPan += OnPan;
	}

	/// <summary>
	/// Sets the directions text for the current scheme; for controllers the [BUTTON] token is
	/// swapped for a platform tag. Unlisted controller types leave [BUTTON] in the text and the
	/// icon label unchanged.
	/// </summary>
	public void SetControlType()
	{
		if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
		{
			m_directions.text = T_A7F32A9D.Get("SETTINGS_CODE_BRIGHTNESS_DIRECTIONS_PC");
			m_applyIconLabel.text = string.Empty;
		}
		else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller)
		{
			string text = T_A7F32A9D.Get("SETTINGS_CODE_BRIGHTNESS_DIRECTIONS_CONSOLE");
			switch (T_A6E913D1.Instance.m_inputManager.GetControlType())
			{
			case eControlType.kXboxOne:
			case eControlType.kXbox360:
				text = text.Replace("[BUTTON]", "[XL]");
				m_applyIconLabel.text = "[XAD]/[XAR]";
				break;
			case eControlType.kPS4:
			case eControlType.kPS3:
				text = text.Replace("[BUTTON]", "[PL]");
				m_applyIconLabel.text = "[PAD]/[PAR]";
				break;
			}
			m_directions.text = text;
		}
		// Re-lays out the table, since the label texts and so their sizes may have changed.
		m_applyTable.Reposition();
	}

	/// <summary>
	/// Gives focus and pan input to the slider or takes them away; does nothing while the object is
	/// inactive in the hierarchy.
	/// </summary>
	public void UpdateAcceptingInput(bool accepting)
	{
		if (base.gameObject.activeInHierarchy)
		{
			if (accepting)
			{
				UICamera.selectedObject = m_slider.gameObject;
				UICamera.onPan += OnPan;
			}
			else
			{
				UICamera.selectedObject = null;
				UICamera.onPan -= OnPan;
			}
		}
	}

	public void Update()
	{
		// Either menu select or menu back pressed this frame closes the screen. The brightness
		// already set from the slider is kept.
		if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kMenuSelect, true, false, true) == eInputState.kDown || T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kMenuBack, true, true, true) == eInputState.kDown)
		{
			ApplyPressed();
		}
	}

	public void OnSliderChange()
	{
		// Maps slider 0..1 linearly to brightness 0.5..2 and applies it immediately; for example
		// 0.5 gives 1.25.
		m_newValue = Mathf.Lerp(0.5f, 2f, m_slider.value);
		T_1005C221.T_429306B8.SetBrightness(m_newValue);
	}

	/// <summary>
	/// Undoes Setup. It restores window alpha and the camera, drops the pan handler, re-enables the
	/// recorded effects, unblocks the recorded models and clears both lists, then saves.
	/// </summary>
	public void ApplyPressed()
	{
		m_videoSettings.CloseBrightness();
		if (m_screenEffect != null)
		{
			m_screenEffect.enabled = false;
		}
		T_E7B3064D.Singleton.SetAlphaOnCurrentWindows(1f, true);
		T_7240AD8F.s_uiCamera3D.enabled = true;
		UICamera.onPan -= OnPan;
		for (int i = 0; i < m_fxDisabled.Count; i++)
		{
			m_fxDisabled[i].enabled = true;
		}
		m_fxDisabled.Clear();
		for (int j = 0; j < m_effectsDisabled.Count; j++)
		{
			m_effectsDisabled[j].blocked = false;
		}
		m_effectsDisabled.Clear();
		T_4374D5FF.Save();
	}

	public void ResetToDefault()
	{
		// (1 - 0.5) / (2 - 0.5) ≈ 0.333, which OnSliderChange turns back into brightness 1.
		m_slider.value = (1f - m_startingValue) / (m_maxValue - m_startingValue);
		OnSliderChange();
	}

	public void OnPan(GameObject pressed, Vector2 pan)
	{
		m_slider.OnPan(pan);
	}

	/// <summary>
	/// Always reports the back action as handled after applying.
	/// </summary>
	public bool Back()
	{
		ApplyPressed();
		return true;
	}
}
