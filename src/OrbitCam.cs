/*
 * Base camera behaviour that keeps an orbit point in CameraMgrController and a capsule that marks
 * it. Start registers the static instance, creates the capsule, resets the camera and then
 * disables the component, so its update callbacks do not run. CameraMover overrides Navigate and
 * the reset methods. InitOrbitObjectPos and DisplayOrbitObject use the capsule without a null
 * check, so Start must have run first.
 */
using UnityEngine;

public class OrbitCam : MonoBehaviour
{
    public static OrbitCam s_instance = null;

    protected GameObject _orbitCapsule;
    public bool showOrbitCapsule = false;

    protected Vector3 UpVector = Vector3.up;

    // initial setup
    void Start()
    {
        s_instance = this;
        _orbitCapsule = GameObject.CreatePrimitive(PrimitiveType.Capsule);
        _orbitCapsule.name = "CameraOrbitObject";
        
        CameraReset();

        enabled = false;
    }

    /// <summary>
    /// The default reset puts the camera at (-10, 10, 10), looking at the origin.
    /// </summary>
    public virtual void CameraReset()
    {
        var cameraInitPosition = new Vector3(-10f, 10f, 10f);
        CameraReset(cameraInitPosition);
    }

    /// <summary>
    /// The orbit point is set before the position, so LookAtOrbitObject, called through ResetRoll,
    /// aims at the new point.
    /// </summary>
    public virtual void CameraReset(Vector3 newPosition)
    {
        CameraMgrController.SetActiveCameraOrbitPosition(Vector3.zero);
        CameraMgrController.SetActiveCameraLocalPosition(newPosition);
        ResetRoll();
        DisplayOrbitObject(showOrbitCapsule);
    }

    public void ResetRoll()
    {
        UpVector = Vector3.up;
        LookAtOrbitObject();
    }
    
	// *** Update loop ***
    void LateUpdate()
    {
    }

    protected virtual void Navigate()
    {
    }

    /// <summary>
    /// Aims the camera at the orbit point; when the two coincide there is no direction, so the
    /// rotation falls back to identity.
    /// </summary>
    public void LookAtOrbitObject()
    {
        var lookDir = CameraMgrController.GetActiveCameraOrbitPosition() - CameraMgrController.GetActiveCameraLocalPosition();
        if (lookDir != Vector3.zero)
        {
            CameraMgrController.SetActiveCameraLocalRotation(Quaternion.LookRotation(lookDir));
        } 
        else
        {
            CameraMgrController.SetActiveCameraLocalRotation(Quaternion.identity);
        }
    }
    
    /// <summary>
    /// Moves only the marker capsule; the orbit point held by CameraMgrController stays as it is.
    /// </summary>
    public virtual void ApplyOrbitObjectPos(Vector3 objPos)
    {
        if (_orbitCapsule != null)
        {
            _orbitCapsule.transform.localPosition = objPos;
        }
    }

    public virtual Vector3 GetOrbitObjectPos()
    {
        if (_orbitCapsule != null)
        {
            return _orbitCapsule.transform.localPosition;
        }
        else
        {
            return Vector3.zero;
        }
    }

    /// <summary>
    /// Places the orbit point in front of SceneCameras.main at the length of (0, 10, 30), about
    /// 31.6 units.
    /// </summary>
    public virtual void InitOrbitObjectPos()
    {
        Vector3 camInitPos = new Vector3(0.0f, 10.0f, 30.0f);
        Vector3 oPos = SceneCameras.main.transform.localPosition +
                       SceneCameras.main.transform.forward * camInitPos.magnitude;
        _orbitCapsule.transform.localPosition = oPos;
        CameraMgrController.SetActiveCameraOrbitPosition(oPos);
        UpVector = Vector3.up;
    }

    public void DisplayOrbitObject(bool newValue)
    {
        showOrbitCapsule = newValue;
        _orbitCapsule.GetComponent<Renderer>().enabled = showOrbitCapsule;
    }
}
