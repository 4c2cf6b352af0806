/*
 * Binds four volume sliders to the stored master, music, voices and SFX volumes. Load copies the
 * stored values into the sliders and writes them back through the change handlers. Setup shows the
 * panel and only sets the sliders. Back hides the panel if it is shown.
 */
using UnityEngine;

public class T_3695CEA0 : MonoBehaviour
{
	public T_51AF6A60 m_buttons;

	public UISlider m_masterVolumeSlider;

	public UISlider m_musicVolumeSlider;

	public UISlider m_voicesVolumeSlider;

	public UISlider m_sfxVolumeSlider;

	public void Load()
	{
		m_masterVolumeSlider.value = T_1005C221.T_C96F8B47.GetMasterVolume();
		m_musicVolumeSlider.value = T_1005C221.T_C96F8B47.GetMusicVolume();
		m_voicesVolumeSlider.value = T_1005C221.T_C96F8B47.GetVoicesVolume();
		m_sfxVolumeSlider.value = T_1005C221.T_C96F8B47.GetSFXVolume();
		// Pushes each slider value back through its setter so the stored volumes take effect on
		// load.
		MasterVolumeChanged();
		MusicVolumeChanged();
		VoicesVolumeChanged();
		SFXVolumeChanged();
	}

	public void Setup()
	{
		base.gameObject.SetActive(true);
		m_masterVolumeSlider.value = T_1005C221.T_C96F8B47.GetMasterVolume();
		m_musicVolumeSlider.value = T_1005C221.T_C96F8B47.GetMusicVolume();
		m_voicesVolumeSlider.value = T_1005C221.T_C96F8B47.GetVoicesVolume();
		m_sfxVolumeSlider.value = T_1005C221.T_C96F8B47.GetSFXVolume();
	}

	public void SetControlType()
	{
	}

	public void MasterVolumeChanged()
	{
		T_1005C221.T_C96F8B47.SetMasterVolume(m_masterVolumeSlider.value);
	}

	public void MusicVolumeChanged()
	{
		T_1005C221.T_C96F8B47.SetMusicVolume(m_musicVolumeSlider.value);
	}

	public void VoicesVolumeChanged()
	{
		T_1005C221.T_C96F8B47.SetVoicesVolume(m_voicesVolumeSlider.value);
	}

	public void SFXVolumeChanged()
	{
		T_1005C221.T_C96F8B47.SetSFXVolume(m_sfxVolumeSlider.value);
	}

	/// <summary>
	/// Moves all four sliders to 1; no volume setter is called here directly.
	/// </summary>
	public void ResetToDefaultPressed()
	{
		m_masterVolumeSlider.value = 1f;
		m_musicVolumeSlider.value = 1f;
		m_voicesVolumeSlider.value = 1f;
		m_sfxVolumeSlider.value = 1f;
	}

	public bool Back()
	{
		if (base.transform.gameObject.activeInHierarchy)
		{
			base.transform.gameObject.SetActive(false);
			return true;
		}
		// False tells the caller the panel was already hidden, so the back action was not handled
		// here.
		return false;
	}
}
