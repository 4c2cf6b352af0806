/*
 * Copies T_34182F31.main's field of view onto m_slaveCamera every frame, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class T_4D93A7F7 : MonoBehaviour
{
    public Camera m_slaveCamera;

    private void Start()
    {
    }

    private void Update()
    {
        if (m_slaveCamera != null)
        {
            m_slaveCamera.fieldOfView = T_34182F31.main.fieldOfView;
        }
    }
}
