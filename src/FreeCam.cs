/*
 * Drives a free-flying camera from mouse, keyboard and gamepad input, with screenshot, reset and
 * component-toggle shortcuts. With no T_A6E913D1 instance the camera is always active; otherwise
 * F12, or releasing Fire1 and Fire2 in the same frame, toggles it, but only in builds that allow
 * debug. Turning it on records the current pose as the reset point and, when a T_884A92DB
 * controller exists, stores and clears the main character and saves the field of view. Turning it
 * off restores these if no main character was set meanwhile. Yaw and pitch are held as separate
 * angles and rebuilt into the rotation each frame.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class FreeCam : MonoBehaviour {
    public static T_C3DD66D9 m_main = null; // desired character

    private T_7ACC9EC4 m_screenshot;

    private bool m_isActive;
    /// <summary>
    /// Tracks the F10 toggle; DisableDebugCamera resets it to false so the next F10 disables again.
    /// </summary>
    private bool m_componentsDisabled;
    private T_884A92DB m_cameraController;
    private float m_savedFieldOfView;

    /// <summary>
    /// Holds only the components this script turned off, so re-enabling leaves components that were
    /// already disabled untouched.
    /// </summary>
    private List<MonoBehaviour> m_disabledComponents;

    private float m_verticalInput;
    private float m_forwardInput;
    private float m_strafeInput;

    private bool m_isResetting;
    private bool m_alwaysActive;
    private const float kSlowSpeed = 0.5f;

    private const float kDefaultSpeed = 3.5f;
    private const float kFastSpeed = 10f;

    /// <summary>
    /// Reset target for R; set in Start only when there is no T_A6E913D1 instance, otherwise each
    /// time the debug camera is enabled.
    /// </summary>
    private Vector3 m_startPosition;
    private Quaternion m_startRotation;
    private bool m_debugAllowed; // debug

    private Camera m_camera;
    private float m_pitch;
    private float m_yaw;

    public float m_speedMod = 2f;
    public float m_speed = 2f;

    public float m_minX = -360f;
    public float m_maxX = 360f;

    public float m_minY = -75f;
    public float m_maxY = 75f;

    public float m_sensX = 100f;
    public float m_sensY = 100f;

    private void Start() {
        // Reuses any T_7ACC9EC4 in the scene, adding one here only if none exists, so screenshots
        // always have a target.
        m_screenshot = FindObjectOfType<T_7ACC9EC4>();
        m_disabledComponents = new List<MonoBehaviour>();

        if (m_screenshot == null) {
            m_screenshot = transform.gameObject.AddComponent(typeof(T_7ACC9EC4)) as T_7ACC9EC4;
        }

        m_camera = GetComponent<Camera>();
        if (m_camera == null) {
            m_camera = transform.gameObject.AddComponent(typeof(Camera)) as Camera;
        }

        if (T_A6E913D1.Instance == null) {
            // With no T_A6E913D1 instance there is no toggle, so the current pose is recorded here
            // as the reset point instead.
            m_alwaysActive = true;
            m_startPosition = transform.position;
            m_startRotation = transform.rotation;
        }

        // Seeds yaw and pitch from the current rotation only when there is no T_A6E913D1 instance
        // or the world is the walk test, since those cases never go through the toggle that seeds
        // them. Pitch is the x angle wrapped into -180..180.
        if (T_A6E913D1.Instance == null || T_A6E913D1.Instance.IsUnityWalkTestWorld()) {
            m_yaw = transform.eulerAngles.y;
            m_pitch = transform.eulerAngles.x;

            while (m_pitch > 180f) {
                m_pitch -= 360f;
            }
            while (m_pitch < -180f) {
                m_pitch += 360f;
            }
        }
    }

    private void Update() {
        if (!m_alwaysActive) {
            bool flag = false;

            // Both buttons must be released on the same frame; releasing them on different frames
            // does not toggle.
            if (Input.GetButtonUp("Fire1") && Input.GetButtonUp("Fire2")) {
                flag = true;
            }

            if (T_A6E913D1.Instance != null) {
                // Allowed in prototype builds, or in standalone games with debug options on;
                // anything else blocks the toggle.
                m_debugAllowed = (T_A6E913D1.Instance.m_buildTarget == T_A6E913D1.eBuildTarget.kPrototype ||
                             (T_A6E913D1.Instance.m_buildTarget == T_A6E913D1.eBuildTarget.kStandaloneGame && T_A6E913D1.Instance.IsAllowDebugOptions()));
            } else {
                m_debugAllowed = true;
            }

            if (Input.GetKeyDown(KeyCode.F12) || flag) {
                if (m_debugAllowed) {
                    m_isActive = !m_isActive;

                    if (m_isActive) {
                        m_yaw = transform.eulerAngles.y;

                        // eulerAngles.x lies in 0..360, so 350 becomes −10; without this the pitch
                        // clamp to m_minY..m_maxY would snap a slightly upward view to 75.
                        if (transform.eulerAngles.x > 180f) {
                            m_pitch = transform.eulerAngles.x - 360f;
                        } else {
                            m_pitch = transform.eulerAngles.x;
                        }

                        transform.localEulerAngles = new Vector3(m_pitch, m_yaw, 0f);

                        Debug.LogWarning("Debug Camera Active");
                        EnableDebugCamera();
                    } else {
                        Debug.LogWarning("Debug Camera Disable");
                        DisableDebugCamera();
                    }
                }
            }
        } else {
            m_isActive = true;
        }

        if (m_isActive) {
            // Look is frame-rate independent: a Mouse X of 0.5 at sensitivity 100 and deltaTime
            // 0.02 turns 1 degree. Yaw is never clamped.
            m_yaw += Input.GetAxis("Mouse X") * m_sensX * Time.deltaTime;
            m_pitch += -1f * Input.GetAxis("Mouse Y") * m_sensY * Time.deltaTime;

            // The right stick only looks while Fire2 is up; holding Fire2 turns Joystick2 into
            // field-of-view control below.
            if (!Input.GetButton("Fire2")) {
                m_yaw += Input.GetAxis("Joystick4") * m_sensX * Time.deltaTime;
                m_pitch += -1f * Input.GetAxis("Joystick5") * m_sensY * Time.deltaTime;
            }

            // Already scaled by sensitivity and deltaTime: a full stick at 100 and 0.02 gives 2,
            // which passes the 0.1 dead zone and moves 2 × 3.5 × 0.02 × 0.5 = 0.07 units.
            m_verticalInput = -1f * Input.GetAxis("Joystick3") * m_sensY * Time.deltaTime;

            m_pitch = Mathf.Clamp(m_pitch, m_minY, m_maxY);

            transform.localEulerAngles = new Vector3(m_pitch, m_yaw, 0f);

            m_forwardInput = Input.GetAxis("Joystick2");
            m_strafeInput = Input.GetAxis("Joystick1");

            float axis = Input.GetAxis("Mouse ScrollWheel");

            // Speed is reset each frame, so slow or fast lasts only while its button is held.
            m_speed = kDefaultSpeed;

            // If both bumpers are held, the left one wins and the speed is 0.5; the literals equal
            // kSlowSpeed and kFastSpeed.
            if (Input.GetButton("LeftBumper") || Input.GetButton("RightBumper")) {
                if (Input.GetButton("LeftBumper")) {
                    m_speed = 0.5f;
                } else {
                    m_speed = 10f;
                }
            }

            // Keyboard modifiers apply only with no bumper held, and Shift takes precedence over
            // Ctrl.
            if (!Input.GetButton("LeftBumper") && !Input.GetButton("RightBumper")) {
                if (Input.GetKey(KeyCode.LeftShift)) {
                    m_speed = 10f;
                } else if (Input.GetKey(KeyCode.LeftControl)) {
                    m_speed = 0.5f;
                }
            }

            // The stick overrides the key when past the 0.1 dead zone, scaling speed by its
            // deflection; the key alone moves at full speed.
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D) || m_strafeInput > 0.1f) {
                if (m_strafeInput > 0.1f) {
                    transform.position += transform.right * m_strafeInput * m_speed * Time.deltaTime;
                } else {
                    transform.position += transform.right * m_speed * Time.deltaTime;
                }
            }

            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A) || m_strafeInput < -0.1f) {
                if (m_strafeInput < -0.1f) {
                    // The double negation keeps the step proportional: a strafe of −0.5 subtracts
                    // −0.5 × right, moving half speed to the left.
                    transform.position -= -1f * transform.right * m_strafeInput * m_speed * Time.deltaTime;
                } else {
                    transform.position -= transform.right * m_speed * Time.deltaTime;
                }
            }

            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W) || m_forwardInput > 0.1f) {
                if (m_forwardInput > 0.1f) {
                    transform.position += transform.forward * m_forwardInput * m_speed * Time.deltaTime;
                } else {
                    transform.position += transform.forward * m_speed * Time.deltaTime;
                }
            }

            if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S) || m_forwardInput < -0.1f) {
                if (m_forwardInput < -0.1f) {
                    transform.position -= -1f * transform.forward * m_forwardInput * m_speed * Time.deltaTime;
                } else {
                    transform.position -= transform.forward * m_speed * Time.deltaTime;
                }
            }

            // Shift plus scroll, or Fire2 plus the left stick pushed forward (inverted), changes
            // the field of view.
            if ((Input.GetKey(KeyCode.LeftShift) && axis != 0) || Input.GetButton("Fire2")) {
                if (Input.GetButton("Fire2")) {
                    float scroll = -1f * Input.GetAxis("Joystick2");

                    // A change is applied only if the result stays strictly between 0 and 180;
                    // otherwise that frame's input is dropped rather than clamped.
                    if (m_camera.fieldOfView + scroll > 0f && m_camera.fieldOfView + scroll < 180f) {
                        m_camera.fieldOfView += scroll;
                    }
                } else {
                    if (m_camera.fieldOfView + axis > 0f && m_camera.fieldOfView + axis < 180f) {
                        m_camera.fieldOfView += axis;
                    }
                }
            }

            // Up wins over down when both are pressed, and vertical motion runs at half the
            // current speed.
            if (Input.GetKey(KeyCode.E) || m_verticalInput > 0.1f) {
                if (m_verticalInput > 0.1f) {
                    transform.position += transform.up * m_verticalInput * m_speed * Time.deltaTime * 0.5f;
                } else {
                    transform.position += transform.up * m_speed * Time.deltaTime * 0.5f;
                }
            } else if (Input.GetKey(KeyCode.Q) || m_verticalInput < -0.1f) {
                if (m_verticalInput < -0.1f) {
                    transform.position -= -1f * transform.up * m_verticalInput * m_speed * Time.deltaTime * 0.5f;
                } else {
                    transform.position -= transform.up * m_speed * Time.deltaTime * 0.5f;
                }
            }

            // The F11 key fires once per press, but the Joystick7 axis fires on every frame it
            // stays above 0.1.
            if (Input.GetKeyDown(KeyCode.F11) || Input.GetAxis("Joystick7") > 0.1f) {
                Debug.LogWarning("ScreenShot Taken");
                m_screenshot.Extension = ".png";
                m_screenshot.CaptureScreenshot();
            }

            if (Input.GetKeyDown(KeyCode.F10) || Input.GetButtonDown("Jump")) {
                m_componentsDisabled = !m_componentsDisabled;
                SetOtherComponentsDisabled(m_componentsDisabled);
            }

            // The pose is applied, then yaw and pitch are reseeded from it; otherwise the next
            // frame would rebuild the old angles.
            if (Input.GetKey(KeyCode.R) || Input.GetAxis("Joystick7") < -0.1f) {
                m_isResetting = true;

                transform.position = m_startPosition;
                transform.rotation = m_startRotation;

                m_yaw = transform.eulerAngles.y;
                m_yaw = transform.eulerAngles.y;

                if (transform.eulerAngles.x > 180f) {
                    m_pitch = transform.eulerAngles.x - 360f;
                } else {
                    m_pitch = transform.eulerAngles.x;
                }
            } else {
                m_isResetting = false;
            }
        }
    }

    private void DisableDebugCamera() {
        if (T_A6E913D1.Instance != null) {
            m_cameraController = FindObjectOfType<T_884A92DB>();

            // A null main character means nothing replaced the one cleared in EnableDebugCamera,
            // so it and the saved field of view are restored before the controller repositions the
            // camera.
            if (m_cameraController != null && T_A6E913D1.Instance.m_mainCharacter == null) {
                T_A6E913D1.Instance.SetMainCharacter(m_main);
                m_camera.fieldOfView = m_savedFieldOfView;

                m_cameraController.PutCameraInPlace();
            } else if (m_cameraController != null) {
                m_cameraController.PutCameraInPlace();
            }

            if (T_A6E913D1.Instance.m_gameModeManager != null) {
                T_A6E913D1.Instance.m_gameModeManager.isDebugFlying = false;
            }
        }

        // Runs even without a T_A6E913D1 instance, so components turned off with F10 are always
        // re-enabled when the debug camera is turned off.
        m_componentsDisabled = false;
        SetOtherComponentsDisabled(m_componentsDisabled);
    }

    private void EnableDebugCamera() {
        m_startPosition = transform.position;
        m_startRotation = transform.rotation;
        // Field-of-view edits then apply to T_34182F31.main when it exists, falling back to this
        // object's camera.
        m_camera = T_34182F31.main;

        if (m_camera == null) {
            m_camera = GetComponent<Camera>();
        }

        if (T_A6E913D1.Instance != null) {
            if (T_A6E913D1.Instance.m_gameModeManager != null) {
                T_A6E913D1.Instance.m_gameModeManager.isDebugFlying = true;
            }

            m_cameraController = FindObjectOfType<T_884A92DB>();

            if (m_cameraController != null) {
                // The main character is stored in the static m_main before being cleared;
                // DisableDebugCamera relies on it still being null to decide whether to restore
                // it.
                m_main = T_A6E913D1.Instance.m_mainCharacter;

                T_A6E913D1.Instance.SetMainCharacter(null);
                m_savedFieldOfView = m_camera.fieldOfView;
            }
        }
    }

    private void SetOtherComponentsDisabled(bool disable) {
        if (disable) {
            MonoBehaviour[] components = GetComponents<MonoBehaviour>();

            for (int i = 0; i < components.Length; i++) {
                // Skips FreeCam and T_7ACC9EC4 so input handling and screenshots keep working
                // while everything else on this object is off.
                if (components[i] is FreeCam || components[i] is T_7ACC9EC4) {
                    continue;
                }

                // Only enabled components are recorded, so a second disable call adds no
                // duplicates for components it already turned off.
                if (components[i].enabled) {
                    components[i].enabled = false;
                    m_disabledComponents.Add(components[i]);
                }
            }
        }

        else {
            for (int i = 0; i < m_disabledComponents.Count; i++) {
                m_disabledComponents[i].enabled = true;
            }

            // Clearing the list after re-enabling keeps a later disable from restoring the same
            // components twice.
            m_disabledComponents.Clear();
        }
    }
}
