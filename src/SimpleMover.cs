/*
 * Moves this object in its parent's space to follow the pointer position from Global's input
 * manager. In relative mode it starts at the local origin and adds each frame's pointer movement,
 * clamped to m_radius when that is non-zero. Otherwise it snaps to the pointer, converted with
 * ScreenToParentPixels, on enable and whenever the pointer moves.
 */
using UnityEngine;


public class SimpleMover : MonoBehaviour
{
    #region Inspector Data
    public float m_radius = 0.0F;
    public bool m_relative = true;
    #endregion

    #region Private Members
    private Vector2 m_initialPosition;
    private Vector2 m_posLastFrame;
    #endregion

    #region Monobehavior Functions
    public void OnEnable()
    {
        if (m_relative)
        {
            m_initialPosition = Vector2.zero;
        }
        else
        {
            m_initialPosition = ((Vector2)Global.Instance.m_inputManager.GetMousePosition()).ScreenToParentPixels(transform);
        }

        transform.localPosition = m_initialPosition;
        m_posLastFrame = Global.Instance.m_inputManager.GetMousePosition();
    }

    public void Update()
    {
        Vector2 posThisFrame = Global.Instance.m_inputManager.GetMousePosition();
        Vector2 posDelta = posThisFrame - m_posLastFrame;

        if (posDelta != Vector2.zero)
        {
            if (m_relative)
            {
                m_initialPosition += posDelta;
                // For example, radius 50 and an offset of (60, 80), length 100, is scaled back to
                // (30, 40).
                if (m_radius != 0.0F && (m_initialPosition.magnitude > m_radius))
                {
                    m_initialPosition = m_initialPosition.normalized * m_radius;
                }

                transform.localPosition = m_initialPosition;
            }
            else
            {
                m_initialPosition = ((Vector2)Global.Instance.m_inputManager.GetMousePosition()).ScreenToParentPixels(transform);
                transform.localPosition = m_initialPosition;
                
            }
        }
        m_posLastFrame = posThisFrame;
    }
    #endregion
}
