using UnityEngine;

/// <summary>
/// Wanders the local position around its start point. Each leg runs from the previous random offset
/// to a new one, inside m_maxMovement, over a random time.
/// </summary>
public class FlameMover : MonoBehaviour {
    float m_timeLeft;
    float m_moveTime;

    Vector3 m_startPosition;
    Vector3 m_target = new Vector3();
    Vector3 m_previous;

    /// <summary>
    /// Max distance to move from start point
    /// </summary>
    [Tooltip( "Max distance to move from start point" )]
    public Vector3 m_maxMovement;

    /// <summary>
    /// x = min time to take to make movement. y = max time to take to make movement
    /// </summary>
    [Tooltip( "x = min time to take to make movement. y = max time to take to make movement" )]
    public Vector2 m_movementTimes;

    void Start() {
        m_startPosition = transform.localPosition;
        PickNewTarget();
        // Overwrites the target PickNewTarget just chose, so the first leg starts from the zero
        // offset.
        m_target = Vector3.Scale( m_maxMovement, Random.insideUnitSphere );
    }

    void PickNewTarget() {
        m_previous = m_target;
        m_target = Vector3.Scale( m_maxMovement, Random.insideUnitSphere );
        m_moveTime = m_timeLeft = Random.Range( m_movementTimes.x, m_movementTimes.y );
    }

    void Update() {
        m_timeLeft -= Time.deltaTime;
        if ( m_timeLeft <= 0 ) {
            PickNewTarget();
        }

        // t runs from 1 down to 0, so the Lerp moves from m_previous toward m_target.
        float t = m_timeLeft / m_moveTime;
        transform.localPosition = m_startPosition + Vector3.Lerp( m_target, m_previous, t );
    }
}
