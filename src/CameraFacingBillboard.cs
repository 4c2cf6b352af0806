/*
 * Each frame, if a main camera exists, turns this object to face the camera's forward direction
 * and to share its up direction.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    private void Update()
    {
        if (GameCameras.main != null)
        {
            transform.LookAt(transform.position + GameCameras.main.transform.rotation * Vector3.forward, GameCameras.main.transform.rotation * Vector3.up);
        }
    }
}
