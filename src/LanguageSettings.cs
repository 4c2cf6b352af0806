/*
 * Links four option selectors to the subtitle and language settings. Awake subscribes the change
 * handlers, Setup fills the language list and then syncs the selectors from stored values. Each
 * change writes straight to storage; a language change also refreshes the settings window. The
 * selector's language index matches the list position in the valid-language list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BRAROTOR;
using Newtonsoft.Json;
using UnityEngine;
using ALRALIA;

public class LanguageSettings : MonoBehaviour
{
	public T_12B4FFCA m_languageSetting;

	public T_12B4FFCA m_subtitleToggle;

	public T_12B4FFCA m_subtitleSize;

	public T_12B4FFCA m_overlayToggle;

	/// <summary>
	/// Writes the default values to storage only; the selectors keep showing their current options.
	/// </summary>
	public void SetDefaultValues()
	{
		OnSubtitleToggleChanged(1);
		OnSubtitleSizeChanged(0);
		OnOverlayToggleChanged(0);
	}

	private void Awake()
	{
		m_languageSetting.m_changedCallback += OnLanguageChanged;
		m_subtitleToggle.m_changedCallback += OnSubtitleToggleChanged;
		m_subtitleSize.m_changedCallback += OnSubtitleSizeChanged;
		m_overlayToggle.m_changedCallback += OnOverlayToggleChanged;
	}

	/// <summary>
	/// The language options are the valid language names, with an emptied key array.
	/// </summary>
	public void Setup()
	{
		List<string> validLanguageNames = T_A7F32A9D.GetValidLanguageNames();
		m_languageSetting.m_optionText = validLanguageNames.ToArray();
		m_languageSetting.m_optionTextKeys = new string[0];
		RefreshCurrentValues();
	}

	/// <summary>
	/// A selector is only set when its option differs from the stored value. If the current
	/// language is not in the valid list, the language selector stays unchanged.
	/// </summary>
	public void RefreshCurrentValues()
	{
		int num = T_1005C221.T_948ABF01.GetSubtitlesToggled();
		if (m_subtitleToggle.CurrentOption != num)
		{
			m_subtitleToggle.SetCurrentOption(num);
		}
		num = T_1005C221.T_948ABF01.GetSubtitleSize();
		if (m_subtitleSize.CurrentOption != num)
		{
			m_subtitleSize.SetCurrentOption(num);
		}
		num = T_1005C221.T_948ABF01.GetSubtitleOverlayToggled();
		if (m_overlayToggle.CurrentOption != num)
		{
			m_overlayToggle.SetCurrentOption(num);
		}
		LanguageCode languageCode = T_A7F32A9D.s_language;
		List<LanguageCode> validLanguages = T_A7F32A9D.GetValidLanguages();
		for (int i = 0; i < validLanguages.Count; i++)
		{
			if (validLanguages[i] == languageCode && m_languageSetting.CurrentOption != i)
			{
				m_languageSetting.SetCurrentOption(i);
			}
		}
	}

	/// <summary>
	/// Stores the defaults, then moves each selector to match them.
	/// </summary>
	public void ResetToDefaults()
	{
		SetDefaultValues();
		m_subtitleToggle.SetCurrentOption(1);
		m_subtitleSize.SetCurrentOption(0);
		m_overlayToggle.SetCurrentOption(0);
	}

	private void OnLanguageChanged(int option)
	{
		List<LanguageCode> validLanguages = T_A7F32A9D.GetValidLanguages();
		// Out-of-range indices and failed language switches do nothing. On success, the settings
		// window's audio buttons are refreshed and its options table is repositioned.
		if (option >= 0 && option < validLanguages.Count && T_A7F32A9D.TrySetLanguage(validLanguages[option]))
		{
			T_CCEFA2EA window = T_E7B3064D.Singleton.GetWindow<T_CCEFA2EA>("SettingsWindow");
			if (window != null)
			{
				if (window.m_audioSettings != null && window.m_audioSettings.m_buttons != null)
				{
					window.m_audioSettings.m_buttons.RefreshButtons();
				}
				window.m_options.m_table.Reposition();
			}
		}
	}

	private void OnSubtitleToggleChanged(int option)
	{
		T_1005C221.T_948ABF01.SetSubtitlesToggled(option);
	}

	private void OnSubtitleSizeChanged(int option)
	{
		T_1005C221.T_948ABF01.SetSubtitleSize(option);
	}

	private void OnOverlayToggleChanged(int option)
	{
		T_1005C221.T_948ABF01.SetSubtitleOverlayToggled(option);
	}
}
