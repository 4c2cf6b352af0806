/*
 * Runs the controls settings panel. It loads the stored vibration, axis-inversion and
 * look-sensitivity values into their controls, and each control's callback writes changes straight
 * back through T_1005C221.T_B89B96BC. Sensitivity is stored in the range 0.1 to 3.0 but shown as a
 * 0-to-1 slider, converted by Sensitivity and InvertSensitivity. Back closes the keybindings
 * subpanel first, and hides the panel only on a later call.
 */
using UnityEngine;

public class T_B2F04CEA : MonoBehaviour
{
	public T_51AF6A60 m_buttons;
	public T_7D601BE m_keybindings;
	public T_12B4FFCA m_Vibration;
	public T_12B4FFCA m_InvertX;
	public T_12B4FFCA m_InvertY;
	public T_AD683E92 m_Sensitivity;
	public T_9E2FDFCF m_settingsButton;

	public const float c_min = 0.1f;
	public const float c_max = 3.0f;

	/// <summary>
	/// Maps slider position to stored sensitivity; for example, 0.5 gives 0.1 + 0.5 × 2.9 = 1.55.
	/// </summary>
	public static float Sensitivity(float sliderValue)
	{
		return Mathf.Lerp(c_min, c_max, sliderValue);
	}

	/// <summary>
	/// Reverses Sensitivity, clamped to 0 to 1 by Mathf.InverseLerp; the reset default 0.97 maps to
	/// (0.97 − 0.1) / 2.9 = 0.3.
	/// </summary>
	public static float InvertSensitivity(float sensValue)
	{
		return Mathf.InverseLerp(c_min, c_max, sensValue);
	}

	public void LoadControlSettings()
	{
		int vibrationIndex = T_1005C221.T_B89B96BC.GetVibration();
		int invertX = T_1005C221.T_B89B96BC.GetInvertX();
		int invertY = T_1005C221.T_B89B96BC.GetInvertY();
		float sensitivity = T_1005C221.T_B89B96BC.GetLookSensitivity();

		// Each control is set only when it differs from the stored value.
		if (m_InvertX.CurrentOption != invertX)
		{
			m_InvertX.SetCurrentOption(invertX);
		}

		if (m_InvertY.CurrentOption != invertY)
		{
			m_InvertY.SetCurrentOption(invertY);
		}

		if (m_Vibration.CurrentOption != vibrationIndex)
		{
			m_Vibration.SetCurrentOption(vibrationIndex);
		}

		if (m_Sensitivity.m_slider.value != InvertSensitivity(sensitivity))
		{
			m_Sensitivity.SetValue(InvertSensitivity(sensitivity));
		}
	}

	private void Awake()
	{
		// Handlers are added here and removed in OnDestroy, so stored settings change only while
		// this panel exists.
		m_Vibration.m_changedCallback += OnVibrationChange;
		m_InvertX.m_changedCallback += OnInvertXChange;
		m_InvertY.m_changedCallback += OnInvertYChange;
		m_Sensitivity.m_changedCallback += OnMouseSensitivityChange;
	}

	private void OnDestroy()
	{
		m_Vibration.m_changedCallback -= OnVibrationChange;
		m_InvertX.m_changedCallback -= OnInvertXChange;
		m_InvertY.m_changedCallback -= OnInvertYChange;
		m_Sensitivity.m_changedCallback -= OnMouseSensitivityChange;
	}

	public void Setup()
	{
		gameObject.SetActive(true);
		m_keybindings.gameObject.SetActive(false);
		m_buttons.gameObject.SetActive(true);
		LoadControlSettings();
	}

	void OnVibrationChange(int value)
	{
		T_1005C221.T_B89B96BC.SetVibration(value);
	}

	void OnInvertXChange(int value)
	{
		T_1005C221.T_B89B96BC.SetInvertX(value);
	}

	void OnInvertYChange(int value)
	{
		T_1005C221.T_B89B96BC.SetInvertY(value);
	}

	public void OnMouseSensitivityChange(float value)
	{
		T_1005C221.T_B89B96BC.SetLookSensitivity(Sensitivity(value));
	}

	/// <summary>
	/// Mouse and controller get different label keys. The text is emptied before the new key is
	/// set, and any other scheme leaves the label unchanged.
	/// </summary>
	public void SetControlType()
	{
		if (UICamera.currentScheme == UICamera.ControlScheme.Mouse)
		{
			m_Sensitivity.m_label.text = string.Empty;
			m_Sensitivity.m_label.textKey = "SETTINGS_CODE_CONTROLS_MOUSE_SENSITIVITY";
			m_Sensitivity.m_label.textSheet = string.Empty;
		}
		else if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
		{
			m_Sensitivity.m_label.text = string.Empty;
			m_Sensitivity.m_label.textKey = "SETTINGS_CODE_CONTROLS_LOOK_SENSITIVITY";
			m_Sensitivity.m_label.textSheet = string.Empty;
		}
	}

	/// <summary>
	/// Ignored while T_55D727DD.IsKeybinding() is true; otherwise the subpanel goes back and Setup
	/// reshows the buttons and reloads the stored values.
	/// </summary>
	public void CloseKeybindings()
	{
		if (!T_55D727DD.IsKeybinding())
		{
			m_keybindings.Back();
			Setup();
		}
	}

	public void OpenKeyBindings()
	{
		m_buttons.gameObject.SetActive(false);
		m_keybindings.Setup();
	}

	public void ResetToDefault()
	{
		m_InvertX.SetCurrentOption(0);
		m_InvertY.SetCurrentOption(0);
		m_Vibration.SetCurrentOption(1);
		m_Sensitivity.SetValue(InvertSensitivity(0.97f));
	}

	/// <summary>
	/// Returns true only when this panel itself was hidden; false means the keybindings subpanel
	/// took this step.
	/// </summary>
	public bool Back()
	{
		if (m_keybindings.gameObject.activeInHierarchy)
		{
			CloseKeybindings();
			return false;
		}

		gameObject.SetActive(false);

		return true;
	}
}
