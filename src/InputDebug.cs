/*
 * Logs input for debugging. Start records the starting values of axes "Joystick1" to "Joystick10",
 * subscribes to UICamera's scheme-change event and logs each connected controller name. Every
 * Update logs keys pressed that frame and any axis whose value changed. OnDestroy removes the
 * subscription. Unity's GetAxis throws if one of those axis names is not set up in the input
 * settings.
 */
using System;
using UnityEngine;

public class InputDebug : UnityEngine.MonoBehaviour {
  private const int MaxAxes = 10;
  public bool m_checkKeys = true;
  public bool m_checkAxes = true;
  /// <summary>
  /// One slot per axis, indexed by axis number minus one.
  /// </summary>
  private float[] m_lastAxisValues = new float[10];

  public InputDebug() {}
  public void Start() {
    // Seeding with current values means only changes after Start are logged.
    for (int i = 0; i < this.m_lastAxisValues.Length; ++i)
      this.m_lastAxisValues[i] = UnityEngine.Input.GetAxis("Joystick" + (i + 1));
    UICamera.onSchemeChange += new UICamera.OnSchemeChange(this.InputTypeChanged);
    string[] names = UnityEngine.Input.GetJoystickNames();
    for (int i = 0; i < names.Length; ++i)
      CoreUtils.Logger.Msg("Controller found: " + names[i]);
  }

  private void OnDestroy()
  {
    // Without this the static event keeps a reference to the destroyed component and still calls
    // InputTypeChanged.
    UICamera.onSchemeChange -= InputTypeChanged;
  }

  public void Update() {
    if (this.m_checkKeys) {
      // Steps through integer KeyCode values from None upward, including values the enum does not
      // name, and logs each one that went down this frame.
      for (UnityEngine.KeyCode key = UnityEngine.KeyCode.None; (int) key <= 349; key = (UnityEngine.KeyCode) ((int) key + 1)) {
        if (UnityEngine.Input.GetKeyDown(key))
          CoreUtils.Logger.Msg(key.ToString() + " KeyCode is down");
      }
    }
    if (this.m_checkAxes) {
      for (int axis = 0; axis < MaxAxes; ++axis) {
        float value = UnityEngine.Input.GetAxis("Joystick" + (axis + 1));
        // Exact float comparison, so even a tiny change is logged.
        if ((double) value != (double) this.m_lastAxisValues[axis]) {
          this.m_lastAxisValues[axis] = value;
          CoreUtils.Logger.Msg("Joystick Axis " + (axis + 1) + ": " + value);
        }
      }
    }
  }

  /// <summary>
  /// Adds the control type from T_A6E913D1.Instance's m_inputManager only when that instance
  /// exists.
  /// </summary>
  public void InputTypeChanged() {
    if ((UnityEngine.Object)T_A6E913D1.Instance != (UnityEngine.Object)null)
      CoreUtils.Logger.Msg("Input type switched to " + UICamera.currentScheme + " - " + T_A6E913D1.Instance.m_inputManager.GetControlType());
    else
      CoreUtils.Logger.Msg("Input type switched to " + UICamera.currentScheme);
  }
}
