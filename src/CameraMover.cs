/*
 * Turns keyboard, modifier and mouse input into moves of the active camera through
 * CameraMgrController. It builds on OrbitCam's orbit point. Each Navigate call refreshes the mode
 * keys, the modifier speed scalar and the WASD and Z/X directions, then runs at most one mouse
 * action, which moves the camera at once. Key movement and middle-drag panning are only stored in
 * the _update fields, and UpdateTime applies them later. Every move sets the active
 * CameraInstance's m_updatingFromCamNav flag. UpdateFocusShift consumes that flag to copy the
 * values to SceneCameras.mainUi and raise m_cameraValuesDirty.
 */
using UnityEngine;

public class CameraMover : OrbitCam
{
    /// <summary>
    /// Copy of the current speed scalar, refreshed by CheckModifier.
    /// </summary>
    private float _orbitSpeedScalar;

    [HideInInspector]
    public bool lockToTopDown;

    /// <summary>
    /// Direction from the movement keys, as unit axes summed, such as (1,0,1) for W plus D; set by
    /// Dolly() and consumed by UpdateDolly.
    /// </summary>
    private Vector3 _updateDollySpeed;
    /// <summary>
    /// Up or down unit direction from Z or X, consumed by UpdatePedestal.
    /// </summary>
    private Vector3 _updatePedestalSpeed;
    /// <summary>
    /// Pan offset accumulated from middle-drag deltas; UpdatePlanar applies it in one step and
    /// resets it to zero.
    /// </summary>
    private Vector3 _updatePlanarSpeed;
    /// <summary>
    /// Pending dolly offset that grows while a key is held; UpdateDolly drains it one clamped step
    /// at a time.
    /// </summary>
    private Vector3 _updateFocusShift;
    /// <summary>
    /// Pending pedestal offset, handled by UpdatePedestal the same way as _updateFocusShift.
    /// </summary>
    private Vector3 _updatePedestalShift;

    /// <summary>
    /// E sets _isOrthographic, T sets _isOrbiting and R sets _isRolling; FreeRotate rebuilds them
    /// each focused call, and they pick which left-drag actions run.
    /// </summary>
    private bool _isOrbiting;
    private bool _isOrthographic;
    private bool _isRolling;
    /// <summary>
    /// Modifier state read by CheckModifier and cleared when focus is lost.
    /// </summary>
    private bool _altPressed;
    private bool _ctrlPressed;
    private bool _shiftPressed;
    private bool _unityHasFocus;

    /// <summary>
    /// Smallest distance in world units that a perspective dolly leaves between the camera and the
    /// orbit point.
    /// </summary>
    private const float kLookAtOffset = 0.2f;
    /// <summary>
    /// Focal length range that PerspectiveZoom clamps to.
    /// </summary>
    private const float kMinCameraFocalLength = 8.0f;
    private const float kMaxCameraFocalLength = 400.0f;
    private const float kFocusDistancePadding = 1.25f;

    /// <summary>
    /// Raised by PerspectiveZoom, and by UpdateFocusShift after it applies flagged values; this
    /// class only ever sets it to true.
    /// </summary>
    public bool m_cameraValuesDirty;

    // Camera settings
    public float zoomSpeed = 1.2f;
    public float moveSpeed = 0.5f;
    public float rotateSpeed = 0.03f;
    public float orbitSpeed = 0.03f;
    /// <summary>
    /// CheckModifier picks slowSpeedMod with Ctrl alone, fastSpeedMod with Shift, and
    /// neutralSpeedMod with neither.
    /// </summary>
    public float slowSpeedMod = 0.4f;
    public float neutralSpeedMod = 0.8f;
    public float fastSpeedMod = 1.8f;
    public float planarMod = 0.2f;

    /// <summary>
    /// Distance at which a mouse dolly runs at zoomSpeed; Dolly(float, float) scales by distance
    /// divided by this value.
    /// </summary>
    public float distanceSensitivityScalar = 50.0f;

    /// <summary>
    /// Starts at the neutral value; CheckModifier replaces it on every focused Navigate call.
    /// </summary>
    private float _currentSpeedScalar = 0.8f;
    /// <summary>
    /// Units per second at full key input, scaled by the speed scalar; UpdateDolly and
    /// UpdatePedestal also use it as the per-step cap.
    /// </summary>
    public float dollySpeed = 25.0f;
    public float pedestalSpeed = 20.5f;
    /// <summary>
    /// Multiplier that turns the accumulated planar mouse offset into world units in UpdatePlanar.
    /// </summary>
    public float planarSpeed = 200f;
    // speed multiplier for key/mouse input
    public float wheelZoomScalar = 20.0f;
    /// <summary>
    /// Converts a dolly distance into an orthographic size change; the sign is flipped where it is
    /// used, so moving forward shrinks the size.
    /// </summary>
    private float _orthoZoomScalar = 0.2f;

    private bool _cameraModeIsFree = true; // default
    
    [System.NonSerialized]
    [HideInInspector]
    public bool canFreeRotate = true;

    public bool UnityHasFocus
    {
        get { return _unityHasFocus; }
        // Losing focus resets every modifier and mode flag and zeroes the pending dolly and
        // pedestal motion, so nothing keeps moving while the window is inactive. It also clears
        // InputControl's key state, except for the keys returned by GetModifierOnArray.
        set
        {
            _unityHasFocus = value;

            if (!_unityHasFocus)
            {
                _altPressed = _ctrlPressed = _shiftPressed = false;
                _cameraModeIsFree = false;
                _isOrthographic = false;
                _isOrbiting = false;
                _isRolling = false;
                InputControl.s_instance.ClearKeysExcept(InputControl.GetModifierOnArray());
                _updateDollySpeed = Vector3.zero;
                _updateFocusShift = Vector3.zero;
                _updatePedestalSpeed = Vector3.zero;
                _updatePedestalShift = Vector3.zero;
            }
        }
    }

    public override void ApplyOrbitObjectPos(Vector3 objPos)
    {
        base.ApplyOrbitObjectPos(objPos);
    }

    public override void InitOrbitObjectPos()
    {
        base.InitOrbitObjectPos();
    }

    public override void CameraReset()
    {
        base.CameraReset();
    }

    public override void CameraReset(Vector3 newPosition)
    {
        base.CameraReset(newPosition);
    }

    /// <summary>
    /// The distance from the camera to the orbit point is measured once here and shared by every
    /// action in this call.
    /// </summary>
    protected override void Navigate()
    {
        float distanceFromTarget = Vector3.Distance(
            CameraMgrController.GetActiveCameraLocalPosition(),
            CameraMgrController.GetActiveCameraOrbitPosition());

        // Without focus, only a nonzero scroll delta is handled, so wheel input still reaches the
        // view.
        if (!UnityHasFocus)
        {
            // handle scroll wheel events globally
            if (Mathf.Abs(MouseControl.GetMouseDeltas().z) > 0.0f)
            {
                MouseScroll(distanceFromTarget);
            }
            return;
        }
            
        // Modes and modifiers must be refreshed before the mouse branch below reads them; Dolly
        // and Pedestal only store speeds for UpdateTime.
        FreeRotate();
        CheckModifier();
        Dolly();
        Pedestal();

        // Alt takes priority: left orbits around the focus point (except in top-down lock), middle
        // pans and right dollies; only the first matching button acts.
        if (_altPressed)
        {
            if (!lockToTopDown && MouseControl.IsMouseButtonDown(eMouseButton.kLeft))
            {
                RotateFocus(distanceFromTarget);
            }
            else if (MouseControl.IsMouseButtonDown(eMouseButton.kMiddle))
            {
                PlanarFromFocus();
            }
            else if (MouseControl.IsMouseButtonDown(eMouseButton.kRight))
            {
                Dolly(distanceFromTarget);
            }
        }
        else if (Mathf.Abs(MouseControl.GetMouseDeltas().z) - s_distSensitivityEpsilon > 0.0f)
        {
            MouseScroll(distanceFromTarget);
        }
        else if (MouseControl.IsMouseButtonHeld(eMouseButton.kLeft) && canFreeRotate)
        {
            if (_cameraModeIsFree || _isOrthographic)
            {
                TrackBall(distanceFromTarget);
            }
            if (_cameraModeIsFree || _isOrbiting)
            {
                PanTilt(distanceFromTarget);
            }
            if (_isRolling)
            {
                Crane(distanceFromTarget);
            }
        }
    }
    
    /// <summary>
    /// Ctrl alone gives 0.4 by default; Shift, with or without Ctrl, gives 1.8; no modifier gives
    /// 0.8.
    /// </summary>
    private void CheckModifier()
    {
        _altPressed = InputControl.s_instance.AltPressed();
        _ctrlPressed = InputControl.s_instance.CtrlPressed();
        _shiftPressed = InputControl.s_instance.ShiftPressed();

        if (_ctrlPressed && !_shiftPressed)
        {
            _currentSpeedScalar = slowSpeedMod;
        }
        else if (_ctrlPressed && _shiftPressed)
        {
            _currentSpeedScalar = fastSpeedMod;
        }
        else if (_shiftPressed)
        {
            _currentSpeedScalar = fastSpeedMod;
        }
        else
        {
            _currentSpeedScalar = neutralSpeedMod;
        }

        if (_orbitSpeedScalar != _currentSpeedScalar)
        {
            _orbitSpeedScalar = _currentSpeedScalar;
        }
    }

    /// <summary>
    /// Rebuilds the flags from scratch each call, so releasing a key ends its mode at once; free
    /// mode is set only when no mode key applies and top-down lock is off.
    /// </summary>
    private void FreeRotate()
    {
        _isOrthographic = false;
        _isRolling = false;
        _isOrbiting = false;
        _cameraModeIsFree = false;

        if (!lockToTopDown && InputControl.s_instance.GetKey(KeyCode.E))
        {
            _isOrthographic = true;
        }
        if (InputControl.s_instance.GetKey(KeyCode.R))
        {
            _isRolling = true;
        }
        if (!lockToTopDown && InputControl.s_instance.GetKey(KeyCode.T))
        {
            _isOrbiting = true;
        }
        if (!lockToTopDown && !_isOrthographic && !_isOrbiting && !_isRolling)
        {
            _cameraModeIsFree = true;
        }
    }

    private void Dolly()
    {
        if (!UnityHasFocus)
        {
            _updateDollySpeed = Vector3.zero;
            return;
        }
        bool dollySpeedBoost = false;
        Vector3 inputDollySpeed = new Vector3();
        // W wins over S and A wins over D when both are held. A forward key and a side key sum to
        // a diagonal of magnitude about 1.41, which UpdateDolly's step cap later limits.
        if (InputControl.s_instance.GetKey(KeyCode.W))
        {
            inputDollySpeed += Vector3.forward;
            dollySpeedBoost = true;
        }
        else if (InputControl.s_instance.GetKey(KeyCode.S))
        {
            inputDollySpeed += -Vector3.forward;
            dollySpeedBoost = true;
        }
        if (InputControl.s_instance.GetKey(KeyCode.A))
        {
            inputDollySpeed += -Vector3.right;
            dollySpeedBoost = true;
        }
        else if (InputControl.s_instance.GetKey(KeyCode.D))
        {
            inputDollySpeed += Vector3.right;
            dollySpeedBoost = true;
        }
        if (dollySpeedBoost)
        {
            SetDollySpeed(inputDollySpeed);
        }
        else
        {
            SetDollySpeed(Vector3.zero);
        }
    }

    /// <summary>
    /// Same pattern for vertical movement: X moves down, Z moves up, and X wins when both are held.
    /// </summary>
    private void Pedestal()
    {
        bool pedestalSpeedBoost = false;
        Vector3 inputPedestalSpeed = new Vector3();
        if (InputControl.s_instance.GetKey(KeyCode.X))
        {
            inputPedestalSpeed += -Vector3.up;
            pedestalSpeedBoost = true;
        }
        else if (InputControl.s_instance.GetKey(KeyCode.Z))
        {
            inputPedestalSpeed += Vector3.up;
            pedestalSpeedBoost = true;
        }

        if (pedestalSpeedBoost)
        {
            SetPedestalSpeed(inputPedestalSpeed);
        }
        else
        {
            SetPedestalSpeed(Vector3.zero);
        }
    }

    /// <summary>
    /// Turns the camera's offset from the orbit point by deltaTheta degrees about mainUi's up axis
    /// and by -deltaTilt about its right axis, then re-aims the camera. Example: a mouse x delta of
    /// 10 with orbitSpeed 0.03 turns 0.3 degrees.
    /// </summary>
    private void RotateFocus(float distanceFromTarget)
    {
        Vector3 inputMouseDelta = MouseControl.GetMouseDeltas();

        if (inputMouseDelta.x == 0 && inputMouseDelta.y == 0)
            return;

        float speedScalar = orbitSpeed;

        float deltaTheta = inputMouseDelta.x * speedScalar;
        float deltaTilt = inputMouseDelta.y * speedScalar;

        Vector3 orbitCameraNormal =
            CameraMgrController.GetActiveCameraLocalPosition() -
            CameraMgrController.GetActiveCameraOrbitPosition();

        CameraMgrController.SetActiveCameraLocalPosition(
            CameraMgrController.GetActiveCameraOrbitPosition() +
            Quaternion.AngleAxis(-deltaTilt, SceneCameras.mainUi.transform.right) *
            Quaternion.AngleAxis(deltaTheta, SceneCameras.mainUi.transform.up) *
            orbitCameraNormal);

        LookAtOrbitObject();

        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            curCamInstance.m_updatingFromCamNav = true;
        }
    }

    /// <summary>
    /// Uses the larger mouse axis as the dolly amount: x counts as is and y is negated, so a
    /// negative y delta moves forward. When |x| equals |y|, x is used.
    /// </summary>
    private void Dolly(float distanceFromTarget)
    {
        Vector3 inputMouseDelta = MouseControl.GetMouseDeltas();
        float deltaZ = inputMouseDelta.x;
        if (Mathf.Abs(inputMouseDelta.x) < Mathf.Abs(inputMouseDelta.y))
        {
            deltaZ = -inputMouseDelta.y;
        }
        Dolly(distanceFromTarget, deltaZ);
    }
    
    /// <summary>
    /// The wheel delta is scaled by wheelZoomScalar (20); with the left button down it changes the
    /// focal length, otherwise it dollies.
    /// </summary>
    private void MouseScroll(float distanceFromTarget)
    {
        var deltaZ = MouseControl.GetMouseDeltas().z * wheelZoomScalar;

        if (MouseControl.IsMouseButtonDown(eMouseButton.kLeft))
        {
            PerspectiveZoom(distanceFromTarget, deltaZ);
        }
        else
        {
            Dolly(distanceFromTarget, deltaZ);
        }
    }

    /// <summary>
    /// The step grows with distance: speedScalar =
    /// clamp(zoomSpeed·distance/distanceSensitivityScalar, 0.01, 2). Example: distance 25 gives
    /// 1.2·25/50 = 0.6, so a deltaZ of 20 moves 20·0.6·0.1 = 1.2 units. Distance 200 would give
    /// 4.8, clamped to 2.
    /// </summary>
    private void Dolly(float distanceFromTarget, float deltaZ)
    {
        float maxSpeedScalar = 2.0f;
        var speedScalar = Mathf.Clamp(
            zoomSpeed*(distanceFromTarget/distanceSensitivityScalar),
            0.01f, maxSpeedScalar);
        float deltaD = deltaZ*speedScalar*0.1f;

        if (CameraMgrController.GetActiveCameraInstance() != null)
        {
            CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();

            if (!curCamInstance.orthographic)
            {
                CameraMgrController.TranslateActiveCamera(Vector3.forward * deltaD);

                // Check camera cannot penetrate focus plane
                Vector3 normal = (CameraMgrController.GetActiveCameraOrbitPosition() -
                                  CameraMgrController.GetActiveCameraLocalPosition());
                // If the move passed the orbit point, so it now lies behind the camera, or came
                // within kLookAtOffset of it, the orbit point is pushed 0.2 units ahead so
                // orbiting still has a centre.
                if (Vector3.Dot(normal.normalized, CameraMgrController.GetActiveCameraForward()) < 0 ||
                    normal.magnitude < kLookAtOffset)
                {
                    CameraMgrController.SetActiveCameraOrbitPosition(
                        CameraMgrController.GetActiveCameraLocalPosition() +
                        CameraMgrController.GetActiveCameraForward() * kLookAtOffset);
                }
            }
            else
            {
                // Orthographic cameras change size instead: a forward step of 1.2 becomes -0.24,
                // so dollying in shrinks the view.
                deltaD *= -_orthoZoomScalar;
                CameraMgrController.SetActiveCameraOrthographicSize(
                    curCamInstance.orthographicSize + deltaD);
            }
            curCamInstance.m_updatingFromCamNav = true;
        }
    }

    /// <summary>
    /// Changes the focal length only in workspace camera mode.
    /// </summary>
    private void PerspectiveZoom(float distanceFromTarget, float deltaZ)
    {
        if (!AppController.s_instance.camMgr.InCamMode(CameraMgrController.eCameraMode.kWorkspace))
        {
            return;
        }

        // Re-calculate delta based on current mode
        deltaZ = deltaZ*0.025f*_currentSpeedScalar; 
        // Example: deltaZ 20 from one wheel step at neutral speed 0.8 gives 20·0.025·0.8 = 0.4,
        // which is added to the focal length and then clamped to 8..400.
        CameraMgrController.SetActiveCameraFocalLength(Mathf.Clamp(
            CameraMgrController.GetActiveCameraFocalLength() + deltaZ,
            kMinCameraFocalLength,
            kMaxCameraFocalLength));
        m_cameraValuesDirty = true;

        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            curCamInstance.m_updatingFromCamNav = true;
        }
    }

    /// <summary>
    /// Rolls the camera about its own forward axis by -x·rotateSpeed and stores the rolled up
    /// direction in UpVector, which ResetRoll later sets back to world up.
    /// </summary>
    private void Crane(float distanceFromTarget)
    {
        float deltaRoll = MouseControl.GetMouseDeltas().x*rotateSpeed;
        CameraMgrController.RotateActiveCamera(Vector3.forward*-deltaRoll, Space.Self);

        UpVector = SceneCameras.mainUi.transform.up;

        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            curCamInstance.m_updatingFromCamNav = true;
        }
    }

    /// <summary>
    /// Yaws around world up by x·rotateSpeed, then puts the orbit point dist units along the new
    /// forward. The camera keeps its distance and turns in place rather than around the point.
    /// </summary>
    private void TrackBall(float dist)
    {
        float deltaPan = MouseControl.GetMouseDeltas().x*rotateSpeed;

        CameraMgrController.RotateActiveCamera(Vector3.up*deltaPan, Space.World);
        Vector3 orbitCameraNorm = CameraMgrController.GetActiveCameraForward()*dist;
        CameraMgrController.SetActiveCameraOrbitPosition(
            CameraMgrController.GetActiveCameraLocalPosition() + orbitCameraNorm);

        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            curCamInstance.m_updatingFromCamNav = true;
        }
    }

    /// <summary>
    /// Pitches about the camera's own right axis by y·rotateSpeed, then re-centres the orbit point
    /// the same way TrackBall does.
    /// </summary>
    private void PanTilt(float distanceFromTarget)
    {
        float deltaTilt = MouseControl.GetMouseDeltas().y*rotateSpeed;

        CameraMgrController.RotateActiveCamera(-Vector3.right*deltaTilt, Space.Self);
        Vector3 orbitCameraNorm = CameraMgrController.GetActiveCameraForward()*distanceFromTarget;
        CameraMgrController.SetActiveCameraOrbitPosition(
            CameraMgrController.GetActiveCameraLocalPosition() + orbitCameraNorm);

        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            curCamInstance.m_updatingFromCamNav = true;
        }
    }
    
    /// <summary>
    /// Only accumulates: several calls before UpdateTime add up, and UpdatePlanar applies the sum.
    /// </summary>
    private void PlanarFromFocus()
    {
        _updatePlanarSpeed.x += -MouseControl.GetMouseDeltas().x*0.001f;
        _updatePlanarSpeed.y += -MouseControl.GetMouseDeltas().y*0.001f;
    }

    private void SetDollySpeed(Vector3 speed)
    {
        _updateDollySpeed = speed;
    }

    private void SetPedestalSpeed(Vector3 speed)
    {
        _updatePedestalSpeed = speed;
    }
    
    public void Focus(GameObject focusObj)
    {
        if (focusObj == null)
            return;

        CoreUtils.Logger.Msg("Focusing on object: " + focusObj.name);
        // Orthographic: the orbit point goes to the object, and the camera slides above it in x
        // and z while keeping its height.
        if (CameraMgrController.GetActiveCameraInstance() != null &&
            CameraMgrController.GetActiveCameraInstance().orthographic)
        {
            CameraMgrController.SetActiveCameraOrbitPosition(focusObj.transform.position);

            CameraMgrController.SetActiveCameraLocalPosition(
                new Vector3(focusObj.transform.position.x, CameraMgrController.GetActiveCameraLocalPosition().y,
                    focusObj.transform.position.z));
        }
        else
        {
            Bounds bounds = StrokeMeshUtil.GetGameObjectAABB(focusObj);

            // Re-set the "point of interest" for camera to look at. 
            CameraMgrController.SetActiveCameraOrbitPosition(bounds.center);
            // Distance fitting the half height (extents.y) in half the field of view, padded by
            // 1.25 and at least 1. Example: extents.y 4, fov 60 gives 4/tan30 ≈ 6.93, padded ≈ 8.66.
            float requiredDistance = Mathf.Max(1.0f, kFocusDistancePadding *
                                                     (bounds.extents.y /
                                                      Mathf.Tan(SceneCameras.mainUi.fieldOfView * 0.5f * Mathf.Deg2Rad)));
            // Backs off from the bounds centre along the current forward, so the view direction is
            // kept, then re-aims at the new orbit point.
            CameraMgrController.SetActiveCameraLocalPosition(bounds.center -
                                                      CameraMgrController.GetActiveCameraForward().normalized * requiredDistance);
            LookAtOrbitObject();
        }

        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            curCamInstance.m_updatingFromCamNav = true;
        }
    }

    /// <summary>
    /// Call after Navigate. UpdateFocusShift runs first, so the flags raised by the moves below are
    /// applied on the next call.
    /// </summary>
    public void UpdateTime(float deltaTime)
    {
        UpdateFocusShift();
        UpdateDolly(deltaTime);
        UpdatePedestal(deltaTime);
        UpdatePlanar(deltaTime);
    }

    /// <summary>
    /// Hands the camera values to SceneCameras.mainUi on every call, but raises m_cameraValuesDirty
    /// only if a navigation step flagged the instance since the last call; the flag is cleared
    /// before applying.
    /// </summary>
    private void UpdateFocusShift()
    {
        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            bool updatingFromCamNav = false;
            if (curCamInstance.m_updatingFromCamNav)
            {
                updatingFromCamNav = true;
            }
            curCamInstance.m_updatingFromCamNav = false;
            curCamInstance.ApplyPosRotValues(SceneCameras.mainUi);
            if (updatingFromCamNav)
            {
                m_cameraValuesDirty = true;
            }
        }
    }

    /// <summary>
    /// Held keys add velocity times deltaTime to the pending offset, and each call applies a
    /// fraction of it, capped at one frame's full-speed travel. Example: W held, dollySpeed 25,
    /// scalar 0.8, deltaTime 0.02. Pending z grows by 0.4, the step is 0.4·0.02·0.8 = 0.0064 (below
    /// the 0.4 cap), and 0.3936 stays pending. Releasing all keys discards the remainder.
    /// </summary>
    private void UpdateDolly(float deltaTime)
    {
        if (_updateDollySpeed != Vector3.zero)
        {
            _updateFocusShift += _updateDollySpeed*dollySpeed*_currentSpeedScalar*deltaTime;
        }
        else
        {
            _updateFocusShift = Vector3.zero;
            return;
        }

        Vector3 focusShift = _updateFocusShift*deltaTime*_currentSpeedScalar;

        if (focusShift.magnitude > dollySpeed*_currentSpeedScalar*deltaTime)
        {
            focusShift.Normalize();
            focusShift *= dollySpeed*_currentSpeedScalar*deltaTime;
        }

        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        // In orthographic view the forward part becomes a size change of -z·0.2 and is removed
        // from the translation.
        if (curCamInstance != null && curCamInstance.orthographic)
        {
            float newOrthoSize = -(focusShift.z * _orthoZoomScalar);
            CameraMgrController.SetActiveCameraOrthographicSize(curCamInstance.orthographicSize + newOrthoSize);
            focusShift.z = 0;
        }

        // Camera and orbit point move by the same vector, so their offset and the view direction
        // are unchanged.
        CameraMgrController.TranslateActiveCamera(focusShift);
        CameraMgrController.TranslateActiveCameraOrbitPosition(focusShift);
        _updateFocusShift -= focusShift;
        
        OrbitCamUpdated();
    }

    /// <summary>
    /// Same accumulate-and-cap scheme as UpdateDolly, using pedestalSpeed and without the
    /// orthographic case.
    /// </summary>
    private void UpdatePedestal(float deltaTime)
    {
        if (_updatePedestalSpeed != Vector3.zero)
        {
            _updatePedestalShift += _updatePedestalSpeed * pedestalSpeed * _currentSpeedScalar * deltaTime;
        }
        else
        {
            _updatePedestalShift = Vector3.zero;
            return;
        }

        Vector3 focusShift = _updatePedestalShift * deltaTime * _currentSpeedScalar;

        if (focusShift.magnitude > pedestalSpeed * _currentSpeedScalar * deltaTime)
        {
            focusShift.Normalize();
            focusShift *= pedestalSpeed * _currentSpeedScalar * deltaTime;
        }

        CameraMgrController.TranslateActiveCamera(focusShift);
        CameraMgrController.TranslateActiveCameraOrbitPosition(focusShift);
        _updatePedestalShift -= focusShift;

        OrbitCamUpdated();
    }

    /// <summary>
    /// Applies the whole accumulated pan at once, without deltaTime. Example: a mouse x delta of 10
    /// gives -0.01, which times planarSpeed 200 and scalar 0.8 is a shift of -1.6 in x.
    /// </summary>
    private void UpdatePlanar(float deltaTime)
    {
        if (_updatePlanarSpeed == Vector3.zero)
        {
            return;
        }

        Vector3 focusShift = _updatePlanarSpeed * planarSpeed * _currentSpeedScalar;

        CameraMgrController.TranslateActiveCamera(focusShift);
        CameraMgrController.TranslateActiveCameraOrbitPosition(focusShift);

        _updatePlanarSpeed = Vector3.zero;

        OrbitCamUpdated();
    }

    /// <summary>
    /// Flags the active instance so that the next UpdateFocusShift applies and reports the change.
    /// </summary>
    private void OrbitCamUpdated()
    {
        CameraInstance curCamInstance = CameraMgrController.GetActiveCameraInstance();
        if (curCamInstance != null)
        {
            curCamInstance.m_updatingFromCamNav = true;
        }
    }

    private static float s_distSensitivityEpsilon = 1e-5f;
}
