/*
 * Exposes the most recently awakened instance through s_instance, together with its gizmo object
 * array.
 */
using UnityEngine;

public class FreeRoamGizmos : MonoBehaviour
{
    public static FreeRoamGizmos s_instance;

    public GizmoObject[] m_gizmoObjects;

    void Awake()
    {
        s_instance = this;
    }

    void LateUpdate()
    {
    }
}
