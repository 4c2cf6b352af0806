/*
 * Screen-size adjustment panel: a UISlider value from 0 to 1 maps linearly to a camera scale
 * between 0.6 and 1.0, which is pushed live to T_1005C221.T_449E2C00 through SetScale. SetUp loads
 * the saved scale, applies it, places the slider to match and activates the panel. The select or
 * back input calls ApplyPressed, which returns to the video settings and saves.
 */
using System;
using UnityEngine;
using M = UnityEngine.MonoBehaviour;

public class T_250946AC : MonoBehaviour
{

    public UISlider m_scalingSlider;
    public T_B690063F m_VideoSettings;
    public UILabel m_directions;
    public UILabel m_applyIconLabel;
    public UITable m_applyTable;

    private const float kMaxCameraScale = 1.0f;
    private const float kMinCameraScale = 0.6f;
    private const string kDirectionsPcKey = "SCREEN_SIZE_CODE_PC";
    private const string kDirectionsConsoleKey = "SCREEN_SIZE_CODE_CONSOLE";
    private static float s_defaultCameraScale = 1.0f;
    private float m_currentCameraScale = 1.0f;

    public float currentCameraScale
    {
        get
        {
            return m_currentCameraScale;
        }
        private set
        {
            m_currentCameraScale = value;
        }
    }

    public void Load()
    {
        float savedScale = T_1005C221.T_449E2C00.GetScale();
        // Slider position comes from the scale; for example, 0.8 gives (0.8 - 0.6) / 0.4 = 0.5.
        m_scalingSlider.value = (m_currentCameraScale - kMinCameraScale) / (kMaxCameraScale - kMinCameraScale);
        currentCameraScale = savedScale;
    }

    private void OnEnable()
    {
        SetControlType();
    }

    public void Update()
    {
        // Both select and back call ApplyPressed, because the scale is already applied as the
        // slider moves.
        if(T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kMenuSelect, true) == eInputState.kDown ||
           T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kMenuBack, true, true) == eInputState.kDown) {
            ApplyPressed();
        }
    }

    public void SetControlType()
    {
        if(T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse) {
            m_directions.text = T_A7F32A9D.Get(kDirectionsPcKey);
            m_applyIconLabel.text = string.Empty;
        } else if(T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller) {

            // Under controller input the slider takes focus so the stick can move it; control
            // types other than the listed Xbox and PlayStation ones leave the directions text as
            // it was.
            UICamera.selectedObject = m_scalingSlider.gameObject;

            switch(T_A6E913D1.Instance.m_inputManager.GetControlType()) {
                case eControlType.kXboxOne:
                case eControlType.kXbox360:
                    m_directions.text = T_A7F32A9D.Get(kDirectionsConsoleKey);
                    m_directions.text = m_directions.text.Replace("[BUTTON1]", "[XL]");
                    m_applyIconLabel.text = "[XAD]/[XAR]";
                    break;
                case eControlType.kPS4:
                case eControlType.kPS3:
                    m_directions.text = T_A7F32A9D.Get(kDirectionsConsoleKey);
                    m_directions.text = m_directions.text.Replace("[BUTTON1]", "[PL]");
                    m_applyIconLabel.text = "[PAD]/[PAR]";
                    break;
            }
        }
        m_applyTable.Reposition();
    }

    public void SetUp()
    {
        Load();

        // A NaN saved scale falls back to the default 1.0 without calling SetScale.
        if(!float.IsNaN(currentCameraScale)) {
            T_1005C221.T_449E2C00.SetScale(currentCameraScale);
        } else {
            currentCameraScale = s_defaultCameraScale;
        }

        // The slider is placed again from the loaded or default scale, using the same mapping as
        // Load.
        m_scalingSlider.value = (m_currentCameraScale - kMinCameraScale) / (kMaxCameraScale - kMinCameraScale);

        UICamera.selectedObject = m_scalingSlider.gameObject;

        this.gameObject.SetActive(true);
    }

    public void ScaleToSliderPosition()
    {
        float sliderValue = m_scalingSlider.value;
        // Inverse of the slider mapping; for example, slider 0.25 gives 0.6 + 0.25 x 0.4 = 0.7.
        m_currentCameraScale = Mathf.Lerp(kMinCameraScale, 1.0f, sliderValue);
        T_1005C221.T_449E2C00.SetScale(m_currentCameraScale);
    }

    public void ApplyPressed()
    {
        m_VideoSettings.Back();
        T_4374D5FF.Save();
    }

    public void ResetToDefault()
    {
        // Slider 1 maps to the full 1.0 scale, which is applied at once.
        m_scalingSlider.value = 1.0f;
        ScaleToSliderPosition();
    }
}
