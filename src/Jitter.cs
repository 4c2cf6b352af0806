using UnityEngine;

/// <summary>
/// Shakes its object (a prompt's label) while enabled (also T_46F34931): every m_interval seconds the object
/// moves to a random point within m_amount of its rest position; SetPosition moves the rest position, and
/// disabling puts the object back at rest.
/// </summary>
public class Jitter : MonoBehaviour
{
    public float m_amount = 1f;
    public float m_interval = 0.05f;

    private Vector3 m_rest;
    private bool m_hasRest;
    private float m_timer;

    public void SetPosition(Vector3 position)
    {
        m_rest = position;
        m_hasRest = true;
        transform.localPosition = position;
    }

    void OnEnable()
    {
        if (!m_hasRest)
            SetPosition(transform.localPosition);
        m_timer = 0f;
    }

    void Update()
    {
        m_timer += Time.deltaTime;
        if (m_timer < m_interval)
            return;
        m_timer = 0f;
        transform.localPosition = m_rest + new Vector3(Random.Range(-m_amount, m_amount), Random.Range(-m_amount, m_amount), 0f);
    }

    void OnDisable()
    {
        if (m_hasRest)
            transform.localPosition = m_rest;
    }
}
