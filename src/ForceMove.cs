/*
 * Tracks how an object moves in the horizontal plane and, when the main character touches its
 * trigger, records a push direction on that character. Update shifts a three-entry position
 * history every frame, derives a movement value from it, and switches between the NavMeshObstacle
 * and the CapsuleCollider. A timer is restarted on every push and limits how often a new push is
 * enforced while the character's push animation is already running.
 */
using UnityEngine;

public class ForceMove : MonoBehaviour {

    public CapsuleCollider m_collider;
    public UnityEngine.AI.NavMeshObstacle m_obstacle;
    /// <summary>
    /// Seconds that must pass after a push before another push can be enforced during an active
    /// push animation.
    /// </summary>
    private const float kResetDelay = 0.1f;
    [Space(10)]
    public bool m_printCurrentSpeed;
    /// <summary>
    /// Display only. It holds the computed value when m_printCurrentSpeed is set and is forced to 0
    /// otherwise; this class never reads it for logic.
    /// </summary>
    public float m_currentSpeed = 0f;
    /// <summary>
    /// Compared against squared displacement over two frames divided by one frame's deltaTime. For
    /// example, a move of 0.1 gives 0.01 / 0.02 = 0.5, which exceeds 0.01.
    /// </summary>
    public float m_minimumMovementForPushing = 0.01f;
    public float m_radius = 0.35f;
    [HideInInspector]
    public Vector3[] m_lastPositions = new Vector3[3];

    protected T_3A129DE7 m_resetTimer = new T_3A129DE7();

	// Use this for initialization
	public void Start () {
        m_resetTimer.Init(kResetDelay);
	}
    /// <summary>
    /// Reacts only to the registered main character. Without a running push it starts one; during a
    /// push it enforces a new one only after the timer elapses.
    /// </summary>
    public void OnTriggerEnter(Collider col)
    {
        T_C3DD66D9 mainCharacter = col.gameObject.GetComponent<T_C3DD66D9>();
        if (mainCharacter != null && T_A6E913D1.Instance.m_mainCharacter == mainCharacter)
        {
            if (!mainCharacter.m_pushAnim)
            {
                onCollision(mainCharacter);
                mainCharacter.CheckPushLocationFromExternal();
            }
            else if (m_resetTimer.IsElapsed)
            {
                onCollision(mainCharacter);
                mainCharacter.EnforcePushFromExternal();
            }
        }
    }

    /// <summary>
    /// Same logic as OnTriggerEnter. Each push restarts the timer, so during a sustained stay
    /// pushes are enforced at most once per kResetDelay.
    /// </summary>
    public void OnTriggerStay(Collider col)
    {
        T_C3DD66D9 mainCharacter = col.gameObject.GetComponent<T_C3DD66D9>();
        if (mainCharacter != null && T_A6E913D1.Instance.m_mainCharacter == mainCharacter)
        {
            if (!mainCharacter.m_pushAnim)
            {
                onCollision(mainCharacter);
                mainCharacter.CheckPushLocationFromExternal();
            }
            else if (m_resetTimer.IsElapsed)
            {
                onCollision(mainCharacter);
                mainCharacter.EnforcePushFromExternal();
            }
        }
    }

    private void onCollision(T_C3DD66D9 p_mainCharacter)
    {
        // The direction is the displacement since two frames ago. For example, a position of
        // (1,2,0) and a stored (0.8,0,0) give (0.2,2,0), flattened to (0.2,0,0) on the next line.
        p_mainCharacter.m_nearestDirection = transform.position - m_lastPositions[2];
        p_mainCharacter.m_nearestDirection.y = 0;
        p_mainCharacter.m_nearestChar = this;
        p_mainCharacter.m_pushAnim = true;
        m_resetTimer.Restart();
    }

    // Update is called once per frame
    public void Update () {
        // Shift older entries before storing the new one, so index 2 receives the previous index
        // 1.
        m_lastPositions[2] = m_lastPositions[1];
        m_lastPositions[1] = m_lastPositions[0];
        m_lastPositions[0] = transform.position;
        m_lastPositions[0].y = 0;
        
        m_resetTimer.Update(Time.deltaTime);

        // The first frames compare against the zero vectors the array starts with.
        float _currentSpeed = (m_lastPositions[0] - m_lastPositions[m_lastPositions.Length - 1]).sqrMagnitude / Time.deltaTime;
        // Movement-based switching applies only in free roam, or when no T_A6E913D1 instance
        // exists. Every other mode keeps the obstacle on.
        if (T_A6E913D1.Instance == null || T_A6E913D1.Instance.m_gameModeManager.CurrentMode == eGameMode.kFreeRoam)
        {
            if (_currentSpeed > m_minimumMovementForPushing)
            {
                TurnOffCollider();
            }
            else
            {
                TurnOnCollider();
            }
        }
        else
        {
            TurnOnCollider();
        }

        if (m_printCurrentSpeed)
        {
            m_currentSpeed = _currentSpeed;
        }
        else
        {
            m_currentSpeed = 0;
        }
    }

    /// <summary>
    /// Enables the obstacle and disables the capsule collider.
    /// </summary>
    private void TurnOnCollider()
    {
        if (m_obstacle != null)
        {
            m_obstacle.enabled = true;
        }

        if (m_collider != null)
        {
            m_collider.enabled = false;
        }
    }

    /// <summary>
    /// Enables the capsule collider and disables the obstacle. Update uses this while the object
    /// moves faster than the threshold.
    /// </summary>
    private void TurnOffCollider()
    {
        if (m_obstacle != null)
        {
            m_obstacle.enabled = false;
        }

        if (m_collider != null)
        {
            m_collider.enabled = true;
        }
    }
}
