/*
 * Animates a wind-driven wheel on a base that can turn with the wind. A timer alternates between
 * calm and gust phases, and each phase picks a new target wind speed from its own range. A calm
 * phase lasts a random time from m_gustFrequency and a gust from m_gustDuration, and each gust
 * also picks a new target direction. Current speed steps toward its target at m_changeSpeed per
 * second and spins the wheel's local x angle by that many degrees per second. When m_baseRotates
 * is set, the base's local yaw steps toward the target direction at m_rotateSpeed.
 */
using UnityEngine;

public class T_A1EF02AB : MonoBehaviour
{
    public Transform m_base;

    public Transform m_wheel;

    public Vector2 m_windSpeed;

    public Vector2 m_windGustSpeed;

    public Vector2 m_directionRange;

    public bool m_baseRotates = true;

    private float m_currentDirection;

    private float m_currentWindSpeed;

    private float m_targetWindSpeed;

    private float m_targetDirection;

    public Vector2 m_gustFrequency;

    public Vector2 m_gustDuration;

    private float m_gustTimer;

    public float m_changeSpeed;

    public float m_rotateSpeed;

    private Vector3 m_wheelAngles;

    private Vector3 m_baseAngles;

    private bool m_inGust;

    private void Start()
    {
        m_targetDirection = Random.Range(m_directionRange.x, m_directionRange.y);
        m_currentDirection = m_targetDirection;

        m_wheelAngles = m_wheel.localEulerAngles;

        m_currentWindSpeed = Random.Range(m_windSpeed.x, m_windSpeed.y);

        // The first wait is random in 0..m_gustFrequency.y, so separate instances gust at
        // different times. The first expiry always starts a gust.
        m_gustTimer = Random.Range(0f, m_gustFrequency.y);
        m_inGust = false;
        m_targetWindSpeed = m_currentWindSpeed;

        m_baseAngles = m_base.localEulerAngles;
    }

    private void Update()
    {
        m_gustTimer -= Time.deltaTime;
        
        if (m_gustTimer <= 0f)
        {
            if (m_inGust)
            {
                m_targetWindSpeed = Random.Range(m_windSpeed.x, m_windSpeed.y);
                m_gustTimer = Random.Range(m_gustFrequency.x, m_gustFrequency.y);
                m_inGust = false;
            }
            else
            {
                m_targetWindSpeed = Random.Range(m_windGustSpeed.x, m_windGustSpeed.y);
                m_gustTimer = Random.Range(m_gustDuration.x, m_gustDuration.y);

                m_targetDirection = Random.Range(m_directionRange.x, m_directionRange.y);

                m_inGust = true;
            }
        }

        // Each frame moves speed by exactly m_changeSpeed * deltaTime toward the target, with no
        // clamp at the target itself.
        if (m_currentWindSpeed < m_targetWindSpeed)
        {
            m_currentWindSpeed += (m_changeSpeed * Time.deltaTime);
        }
        else if (m_currentWindSpeed > m_targetWindSpeed)
        {
            m_currentWindSpeed -= (m_changeSpeed * Time.deltaTime);
        }

        // Angles build on the wheel's starting euler angles. For example, a speed of 90 adds a
        // quarter turn per second.
        m_wheelAngles.x += Time.deltaTime * m_currentWindSpeed;
        m_wheel.transform.localEulerAngles = m_wheelAngles;

        if (m_baseRotates)
        {
            // Direction is clamped at the target, so the base settles exactly on it.
            if (m_currentDirection < m_targetDirection)
            {
                m_currentDirection += (m_rotateSpeed * Time.deltaTime);

                if (m_currentDirection > m_targetDirection)
                {
                    m_currentDirection = m_targetDirection;
                }
            }
            else if (m_currentDirection > m_targetDirection)
            {
                m_currentDirection -= (m_rotateSpeed * Time.deltaTime);

                if (m_currentDirection < m_targetDirection)
                {
                    m_currentDirection = m_targetDirection;
                }
            }

            m_baseAngles.y = m_currentDirection;
            m_base.localEulerAngles = m_baseAngles;
        }
    }
}
