using UnityEngine;

/// <summary>
/// The camera that follows the main character in free roam, held by the central manager as
/// m_followCamera (it joins the manager when it wakes). The player turns it with the mouse (with
/// the options' invert and sensitivity) unless interaction is blocked; it can be locked to a point
/// and aimed, halted, and put back in place behind the character. Entering free roam eases it in
/// over the start transition.
/// </summary>
public class FollowCamera : MonoBehaviour
{
    public enum eCameraTweenType
    {
        kNone
    }

    private const float kTargetHeight = 1.5f;
    private const float kLookSpeed = 120f;
    private const float kLookDamping = 10f;
    private const float kMinPitch = -30f;
    private const float kMaxPitch = 60f;
    private const float kDefaultStartTransitionTime = 1f;
    private const float kDefaultStartTransitionSpeed = 10f;

    public float m_followDist = 3f;
    public bool m_invertX;
    public bool m_invertY;
    public float m_OptionSensitivity = 1f;

    public bool m_isInteractionBlocked;
    public bool m_isCustomizationFreeLook;
    public eCameraTweenType specificTween = eCameraTweenType.kNone;

    /// <summary>
    /// Set by a timeline marker for the next free-roam start; m_cameraUseDefaultStartTransition
    /// asks for the default instead and is used up by that start.
    /// </summary>
    public float m_cameraStartTransitionTime = kDefaultStartTransitionTime;
    public float m_cameraStartMaxTransitionSpeed = kDefaultStartTransitionSpeed;
    public bool m_cameraUseDefaultStartTransition = true;

    public bool m_isFreelook { get; private set; }
    public bool m_isPointLocked { get; private set; }
    public bool isFreeroamStart { get; private set; }

    private float m_yaw;
    private float m_pitch = 15f;
    private Vector2 m_lookVelocity;
    private Vector3 m_lockPoint;
    private float m_startTimer;
    private float m_startSpeed;

    private void Awake()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.m_followCamera = this;
        }
    }

    private void Start()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.m_gameModeManager.RegisterOnModeChanged(OnModeChanged);
        }
    }

    private void OnDestroy()
    {
        if (GameManager.Instance != null)
        {
            GameManager.Instance.m_gameModeManager.UnregisterOnModeChanged(OnModeChanged);
            if (GameManager.Instance.m_followCamera == this)
            {
                GameManager.Instance.m_followCamera = null;
            }
        }
    }

    private void OnModeChanged(eGameMode newMode, eGameMode oldMode)
    {
        if (newMode != eGameMode.kFreeRoam)
        {
            return;
        }
        isFreeroamStart = true;
        m_startTimer = m_cameraUseDefaultStartTransition ? kDefaultStartTransitionTime : m_cameraStartTransitionTime;
        m_startSpeed = m_cameraUseDefaultStartTransition ? kDefaultStartTransitionSpeed : m_cameraStartMaxTransitionSpeed;
        m_cameraUseDefaultStartTransition = false;
    }

    private Transform Target
    {
        get
        {
            return GameManager.Instance != null && GameManager.Instance.m_mainCharacter != null ? GameManager.Instance.m_mainCharacter.transform : null;
        }
    }

    private Quaternion ViewRotation
    {
        get { return Quaternion.Euler(m_pitch, m_yaw, 0f); }
    }

    private Vector3 PlaceBehind(Transform target)
    {
        return target.position + Vector3.up * kTargetHeight + ViewRotation * new Vector3(0f, 0f, -m_followDist);
    }

    private void LateUpdate()
    {
        if (m_isPointLocked)
        {
            transform.position = m_lockPoint;
            return;
        }
        Transform target = Target;
        if (target == null)
        {
            return;
        }

        Vector2 look = Vector2.zero;
        if (!m_isInteractionBlocked)
        {
            look.x = Input.GetAxis("Mouse X") * (m_invertX ? -1f : 1f);
            look.y = Input.GetAxis("Mouse Y") * (m_invertY ? -1f : 1f);
            look *= m_OptionSensitivity * kLookSpeed;
        }
        m_lookVelocity = Vector2.Lerp(m_lookVelocity, look, kLookDamping * Time.deltaTime);
        m_isFreelook = look != Vector2.zero;

        m_yaw += m_lookVelocity.x * Time.deltaTime;
        m_pitch = Mathf.Clamp(m_pitch - m_lookVelocity.y * Time.deltaTime, kMinPitch, kMaxPitch);

        Vector3 place = PlaceBehind(target);
        if (isFreeroamStart)
        {
            m_startTimer -= Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, place, m_startSpeed * Time.deltaTime);
            if (m_startTimer <= 0f)
            {
                isFreeroamStart = false;
                transform.position = place;
            }
        }
        else
        {
            transform.position = place;
        }
        transform.rotation = ViewRotation;
    }

    /// <summary>
    /// Stops the camera's turning at once; it moves again only on new input.
    /// </summary>
    public void Halt()
    {
        m_lookVelocity = Vector2.zero;
    }

    /// <summary>
    /// Snaps the camera behind the character, ending any start transition.
    /// </summary>
    public void PutCameraInPlace()
    {
        m_lookVelocity = Vector2.zero;
        isFreeroamStart = false;
        Transform target = Target;
        if (target != null)
        {
            transform.position = PlaceBehind(target);
            transform.rotation = ViewRotation;
        }
    }

    public void LockCameraToPoint(Vector3 point)
    {
        m_isPointLocked = true;
        m_lockPoint = point;
        transform.position = point;
    }

    /// <summary>
    /// Turns the camera to look along the direction; following continues from that view.
    /// </summary>
    public void AimCamera(Vector3 direction)
    {
        if (direction == Vector3.zero)
        {
            return;
        }
        transform.rotation = Quaternion.LookRotation(direction);
        Vector3 angles = transform.eulerAngles;
        m_yaw = angles.y;
        m_pitch = Mathf.Clamp(Mathf.DeltaAngle(0f, angles.x), kMinPitch, kMaxPitch);
    }

    public void UnlockCamera()
    {
        m_isPointLocked = false;
    }
}
