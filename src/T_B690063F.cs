/*
 * Runs the display settings panel: a button list for brightness, screen size and reset, with the
 * advanced section shown alongside. Brightness and screen size open subpanels that hide the list
 * while they are open. Back closes the innermost open layer first, and returns true only when the
 * panel itself is hidden.
 */
using UnityEngine;

public class T_B690063F : MonoBehaviour
{
	public T_250946AC m_screenSize;
	public T_32770A6A m_brightness;
	public T_39A16206 m_advanced;
	public T_51AF6A60 m_buttons;

	public T_9E2FDFCF m_enhancedFidelity;
	public T_9E2FDFCF m_resetToDefault;
	public T_9E2FDFCF m_brightnessButton;
	public T_9E2FDFCF m_screenSizeButton;	

	public T_CCEFA2EA m_window;

	public void Awake()
	{
		// The list order is brightness, then screen size, then whatever m_advanced.Show adds with
		// the list, and reset to default last.
		m_buttons.ClearButtons();
		m_buttons.AddButton(m_brightnessButton);
		m_buttons.AddButton(m_screenSizeButton);
		
		m_enhancedFidelity.gameObject.SetActive(false);

		m_advanced.Show(true, m_buttons);

		m_buttons.AddButton(m_resetToDefault);
	}

	public void Setup()
	{
		// Both close calls also reshow the window options, so the panel always opens on its button
		// list.
		CloseBrightness();
		CloseScreenSize();
		gameObject.SetActive(true);
		m_advanced.Setup();
	}

	public void BrightnessPressed()
	{
		m_window.HideOptions();

		m_buttons.gameObject.SetActive(false);
		m_brightness.Setup();
		m_brightness.gameObject.SetActive(true);
	}

	public void CloseBrightness()
	{
		m_window.ShowOptions();

		m_brightness.gameObject.SetActive(false);
		m_buttons.gameObject.SetActive(true);
	}

	public void ScreenSizePressed()
	{
		m_window.HideOptions();

		m_buttons.gameObject.SetActive(false);
		m_screenSize.SetUp();
	}

	public void CloseScreenSize()
	{
		m_window.ShowOptions();

		m_buttons.gameObject.SetActive(true);
		m_screenSize.gameObject.SetActive(false);
	}

	public void ResetToDefaultPressed()
	{
		m_brightness.ResetToDefault();
		m_screenSize.ResetToDefault();

		// The advanced reset runs as a coroutine on this panel, so it stops if the panel is
		// deactivated.
		StartCoroutine(m_advanced.ResetDefaults());
	}

	public void SetControlType()
	{
		m_brightness.SetControlType();
		m_screenSize.SetControlType();
	}

	public void UpdateAcceptingInput(bool value)
	{
		m_buttons.UpdateAcceptingInput(value);
		m_brightness.UpdateAcceptingInput(value);
	}

	public bool Back()
	{
		if (m_brightness.gameObject.activeInHierarchy)
		{
			m_brightness.Back();
			return false;
		}

		if (m_screenSize.gameObject.activeInHierarchy)
		{
			CloseScreenSize();
			return false;
		}
		
		// While m_advanced reports changes, Back goes to it instead of closing the panel.
		if (m_advanced.m_hasChanges)
		{
			m_advanced.Back();
			return false;
		}
		
		gameObject.SetActive(false);

		return true;
	}
}
