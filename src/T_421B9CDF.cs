/*
 * Static helpers that drive scene cameras. They move and rotate cameras, set field of view,
 * projection and viewport, and push depth of field, color strokes, user LUT, color grading,
 * vignette, chromatic aberration and fog values into post-processing profiles or RenderSettings. A
 * camera reference is widened to every Camera under its transform root, and that group is cached
 * in _CamerasDicionary; each camera's PostProcessingBehaviour is cached in
 * _PostProcessingDicionary, and both caches live until ResetAffectedCameras clears them. Transform
 * calls on Manager_CameraVisuals.main are redirected to cameraParentObject when one is set, and
 * the two getters at the end read from the same place. Most setters return early while the game
 * mode manager reports debug flying, and transform and field-of-view writes are also skipped while
 * cameraInTransit is true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.PostProcessing;
using ALRALIA;
using Debug = CoreUtils.AssertUtil;

/// <summary>
/// Holds only static state, so every caller shares the caches, the parent redirect and the two
/// scale factors below.
/// </summary>
public class T_421B9CDF
{
    /// <summary>
    /// When non-null, position and rotation calls aimed at Manager_CameraVisuals.main move this
    /// object instead of the camera, and the local getters read from it. ResetAffectedCameras sets
    /// it back to null.
    /// </summary>
    public static GameObject cameraParentObject = null;

    /// <summary>
    /// Multiplier on every field of view written by SetCameraFOV and SetCameraViewValues, applied
    /// after any focal-length conversion. For example, with 1.1 a computed 60 degrees is written as
    /// 66.
    /// </summary>
    public static float fovModifier = 1f;
    /// <summary>
    /// While true, the position, rotation, look-at and field-of-view writes below return or skip
    /// that write. SetCameraViewValues still applies its orthographic values.
    /// </summary>
    static bool cameraInTransit = false;

    /// <summary>
    /// Scale applied only to Manager_CameraVisuals.main in the setters: it multiplies the value
    /// passed as _FOV in SetCameraViewValues and the focal length in SetCameraFOVFromFocalLength.
    /// Both GetCameraFocalLengthFromFOV overloads divide by it for any camera, so a value of 0
    /// makes those getters return an infinite result.
    /// </summary>
    public static float SurroundViewFOVPercent = 1f;

    /// <summary>
    /// Maps a camera to the cameras found under its transform root. An entry is filled on first
    /// lookup and reused afterwards, so later changes to that hierarchy are not seen until
    /// ResetAffectedCameras clears it.
    /// </summary>
    static Dictionary<Camera, Camera[]> _CamerasDicionary = new Dictionary<Camera, Camera[]>();
    /// <summary>
    /// Maps each camera to its PostProcessingBehaviour. A camera without one is stored with a null
    /// value, which the setters skip.
    /// </summary>
    static Dictionary<Camera, PostProcessingBehaviour> _PostProcessingDicionary = new Dictionary<Camera, PostProcessingBehaviour>();

    /// <summary>
    /// Widens one camera to the group it belongs to. The first call for a camera stores every
    /// Camera component in the hierarchy of its transform root, the root included, and later calls
    /// return that same array. GetComponentsInChildren without arguments leaves out cameras on
    /// GameObjects that were inactive at the time of that first call.
    /// </summary>
    static Camera[] GetCameraInstancesFromCameraReference(Camera _camera)
    {
        Debug.Assert(_camera != null);
	    if ( !_CamerasDicionary.ContainsKey(_camera))
	    {
            // Starting at the root rather than at _camera means parent, child and sibling cameras
            // under one root all receive the same group-wide settings. Two cameras from one root
            // get separate keys holding the same cameras.
            Camera[] affectedCameras = _camera.transform.root.GetComponentsInChildren<Camera>();
            _CamerasDicionary.Add(_camera, affectedCameras);
	    }

        // This lookup cannot miss, because the key was added just above if it was absent.
        return _CamerasDicionary[_camera];
    }

    /// <summary>
    /// Same caching pattern for post-processing: GetComponent runs once per camera, and its result
    /// is stored even when null, so repeated setter calls skip the component lookup.
    /// </summary>
    static PostProcessingBehaviour GetPostProcessingProfileFromCameraInstance(Camera _cameraReference)
    {
        Debug.Assert(_cameraReference != null);

        if (!_PostProcessingDicionary.ContainsKey(_cameraReference))
        {
            PostProcessingBehaviour temp = _cameraReference.GetComponent<PostProcessingBehaviour>();

            _PostProcessingDicionary.Add(_cameraReference, temp);
        }

        return _PostProcessingDicionary[_cameraReference];
    }

    /// <summary>
    /// Clears both caches and the parent redirect. After this, the next setter call rebuilds each
    /// camera group and component lookup from the current scene. Main-camera transform calls then
    /// act on the camera itself until cameraParentObject is assigned again.
    /// </summary>
    public static void ResetAffectedCameras()
    {
        _CamerasDicionary.Clear();
        _PostProcessingDicionary.Clear();
        cameraParentObject = null;
    }

    static public void SetMainCameraPosition(Vector3 _position)
    {
        // Each SetMainCamera wrapper passes Manager_CameraVisuals.main, so the parent redirect in
        // the method it calls applies to it.
        SetCameraPosition(Manager_CameraVisuals.main, _position);
    }

    static public void SetCameraPosition(Camera _camera, Vector3 _position)
    {
        // Nothing moves while debug flying or in transit, so a caller cannot assume the position
        // was applied.
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying || cameraInTransit) return;

        // Only the main camera is redirected. Any other camera, or the main camera with no parent
        // object set, is moved directly. The position here is in world space, unlike
        // SetCameraLocalPosition.
        if (_camera == Manager_CameraVisuals.main && cameraParentObject != null)
        {
            cameraParentObject.transform.position = _position;
        }
        else
        {
            _camera.transform.position = _position;
        }
    }

    static public void SetMainCameraLocalPosition(Vector3 _position)
    {
        SetCameraLocalPosition(Manager_CameraVisuals.main, _position);
    }

    /// <summary>
    /// Same redirect as SetCameraPosition, but writes localPosition, so the value is relative to
    /// the parent of whichever transform is moved.
    /// </summary>
    static public void SetCameraLocalPosition(Camera _camera, Vector3 _position)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying || cameraInTransit) return;

        if (_camera == Manager_CameraVisuals.main && cameraParentObject != null)
        {
            cameraParentObject.transform.localPosition = _position;
        }
        else
        {
            _camera.transform.localPosition = _position;
        }
    }

    static public void TranslateMainCamera(Vector3 _position)
    {
        TranslateCamera(Manager_CameraVisuals.main, _position);
    }

    /// <summary>
    /// Translate with no Space argument uses Space.Self, so _position is an offset along the moved
    /// object's own axes. For example, (0,0,1) moves one unit along its local forward direction.
    /// </summary>
    static public void TranslateCamera(Camera _camera, Vector3 _position)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying || cameraInTransit) return;

        if (_camera == Manager_CameraVisuals.main && cameraParentObject != null)
        {
            cameraParentObject.transform.Translate(_position);
        }
        else
        {
            _camera.transform.Translate(_position);
        }
    }

    static public void SetMainCameraRotation(Quaternion _rotation)
    {
        SetCameraRotation(Manager_CameraVisuals.main, _rotation);
    }

    /// <summary>
    /// Although it takes a full rotation, this writes localRotation, so the result is relative to
    /// the parent of whichever transform is moved.
    /// </summary>
    static public void SetCameraRotation(Camera _camera, Quaternion _rotation)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying || cameraInTransit) return;

        if (_camera == Manager_CameraVisuals.main && cameraParentObject != null)
        {
            cameraParentObject.transform.localRotation = _rotation;
        }
        else
        {
            _camera.transform.localRotation = _rotation;
        }
    }

    static public void RotateMainCamera(Vector3 _eulers, Space _relativeTo = Space.Self)
    {
        RotateCamera(Manager_CameraVisuals.main, _eulers, _relativeTo);
    }

    /// <summary>
    /// Adds an Euler rotation on top of the current one. With the default Space.Self the angles
    /// turn around the moved object's own axes; Space.World turns around the world axes.
    /// </summary>
    static public void RotateCamera(Camera _camera, Vector3 _eulers, Space _relativeTo = Space.Self)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying || cameraInTransit) return;

        if (_camera == Manager_CameraVisuals.main && cameraParentObject != null)
        {
            cameraParentObject.transform.Rotate(_eulers, _relativeTo);
        }
        else
        {
            _camera.transform.Rotate(_eulers, _relativeTo);
        }
    }

    /// <summary>
    /// Sets field of view and projection for the whole camera group in one call. The _FOV argument
    /// goes through GetCameraFOVFromFocalLength as the focal length, with _focalLength as the
    /// width, so it is converted to an angle before fovModifier is applied.
    /// </summary>
    static public void SetCameraViewValues(Camera _camera, float _FOV, float _nearClip, float _farClip, bool _orthographic, float _orthographicSize, float _focalLength = 1280f)
    {
        // Only the debug-flying check returns early here. The transit check is made for each write
        // inside the loop.
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;

        if (_camera == Manager_CameraVisuals.main)
        {
            // The main camera scales the input before conversion. For example, 11.17 × 1.2 gives
            // 13.40, which converts to about 79.6 degrees instead of 90, because a larger focal
            // length gives a narrower angle.
            _FOV *= SurroundViewFOVPercent;
        }

        // Worked example: _FOV 11.17 and _focalLength 1280 give atan(1280 / 22.34 × 0.01745) =
        // atan(1.0) ≈ 0.785 rad, which times 114.59 is about 90 degrees.
        _FOV = GetCameraFOVFromFocalLength(_FOV, _focalLength);
        _FOV *= fovModifier;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            // While in transit the field of view is left alone, but orthographic and
            // orthographicSize below are still written on each camera.
            if (!cameraInTransit)
            {
                cameras[nextCamera].fieldOfView = _FOV;
            }
            cameras[nextCamera].orthographic = _orthographic;
            cameras[nextCamera].orthographicSize = _orthographicSize;
        }
    }

    static public void SetMainCameraFOV(float _FOV)
    {
        SetCameraFOV(Manager_CameraVisuals.main, _FOV);
    }

    /// <summary>
    /// Writes the same angle to every camera in the group, so cameras under one root stay matched.
    /// For example, _FOV 60 with fovModifier 1 gives 60 on each camera.
    /// </summary>
    static public void SetCameraFOV(Camera _camera, float _FOV)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying || cameraInTransit) return;

        // The factor is applied to the value as given. SetCameraFOVFromFocalLength routes through
        // here, so its converted angle also gets this factor.
        float targetFOV = _FOV * fovModifier;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            cameras[nextCamera].fieldOfView = targetFOV;
        }
    }

    static public void SetMainCameraFarClip(float _farClip)
    {
        SetCameraFarClip(Manager_CameraVisuals.main, _farClip);
    }

    static public void SetCameraFarClip(Camera _camera, float _farClip)
    {
    }

    static public void SetMainCameraNearClip(float _nearClip)
    {
        SetCameraNearClip(Manager_CameraVisuals.main, _nearClip);
    }

    static public void SetCameraNearClip(Camera _camera, float _nearClip)
    {
    }

    static public void SetMainCameraFOVFromFocalLength(float _focalLengthMM, float _sensorWidth = 1280f)
    {
        SetCameraFOVFromFocalLength(Manager_CameraVisuals.main, _focalLengthMM, _sensorWidth);
    }

    /// <summary>
    /// Converts a focal length to an angle and hands it to SetCameraFOV. That method applies
    /// fovModifier, writes to the group, and also returns early while in transit.
    /// </summary>
    static public void SetCameraFOVFromFocalLength(Camera _camera, float _focalLengthMM, float _sensorWidth = 1280f)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;

        if (_camera == Manager_CameraVisuals.main)
        {
            // Only the main camera gets SurroundViewFOVPercent, applied to the focal length before
            // conversion. GetCameraFocalLengthFromFOV divides by the same factor.
            _focalLengthMM *= SurroundViewFOVPercent;
        }

        float _FOV = GetCameraFOVFromFocalLength(_focalLengthMM, _sensorWidth);
        SetCameraFOV(_camera, _FOV);
    }

    /// <summary>
    /// Converts a focal length to a full field of view in degrees. Half the width over the focal
    /// length is scaled by Mathf.Deg2Rad, and its arctangent is the half angle in radians. Then
    /// 114.59156, which is 2 × 57.29578 (twice Mathf.Rad2Deg), doubles that angle and turns it into
    /// degrees.
    /// </summary>
    static public float GetCameraFOVFromFocalLength(float _focalLengthMM, float _sensorWidth = 1280f)
    {
        // The Deg2Rad factor inside the arctangent is matched by the same factor in
        // GetCameraFocalLengthFromFOV, so the two conversions round-trip. Example: width 1280 and
        // focal 11.17 give 1280 / 22.34 ≈ 57.30, × 0.017453 ≈ 1.0, atan ≈ 0.7854, which is 90
        // degrees. A focal length of 0 makes the ratio infinite and the angle 180.
        float fRad = Mathf.Atan(_sensorWidth / (2.0f * _focalLengthMM) * Mathf.Deg2Rad);

        float returnValue = (114.59156f * fRad);

        return returnValue;
    }

    static public float GetMainCameraFocalLengthFromFOV(float _sensorWidth = 1280f)
    {
        // Reads Manager_CameraVisuals.main's current angle through the camera overload below.
        return GetCameraFocalLengthFromFOV(Manager_CameraVisuals.main, _sensorWidth);
    }

    /// <summary>
    /// Inverse of GetCameraFOVFromFocalLength, using the camera's current fieldOfView. Example:
    /// fieldOfView 90 gives tan(45°) = 1, so 1280 / 2 × 0.017453 ≈ 11.17. With
    /// SurroundViewFOVPercent 1.2 that becomes about 9.31. The angle read already includes any
    /// fovModifier applied when it was set, and this does not remove it.
    /// </summary>
    static public float GetCameraFocalLengthFromFOV(Camera _camera, float _sensorWidth = 1280f)
    {
        float temp = Mathf.Tan(0.5f * _camera.fieldOfView * Mathf.Deg2Rad);
        float temp2 = _sensorWidth / (2.0f * temp) * Mathf.Deg2Rad;

        // The division happens for whatever camera is passed, not only the main one.
        temp2 /= SurroundViewFOVPercent;

        return temp2;
    }


    /// <summary>
    /// Same inverse from a given angle instead of a camera. An FOV of 0 makes the tangent 0 and the
    /// result infinite.
    /// </summary>
    static public float GetCameraFocalLengthFromFOV(float FOV, float _sensorWidth = 1280f)
    {
        float temp = Mathf.Tan(0.5f * FOV * Mathf.Deg2Rad);
        float temp2 = _sensorWidth / (2.0f * temp) * Mathf.Deg2Rad;

        temp2 /= SurroundViewFOVPercent;
        return temp2;

    }

    static public void SetMainCameraLookAt(Vector3 _lookAt)
    {
        SetCameraLookAt(Manager_CameraVisuals.main, _lookAt);
    }

    /// <summary>
    /// Turns the camera itself toward a world point, with no parent redirect. If cameraParentObject
    /// is set, the camera's own orientation changes while that object stays as it is.
    /// </summary>
    static public void SetCameraLookAt(Camera _camera, Vector3 _lookAt)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying || cameraInTransit) return;

        _camera.transform.LookAt(_lookAt);
    }

    static public void SetMainCameraOrthographic(bool _orthographic)
    {
        SetCameraOrthographic(Manager_CameraVisuals.main, _orthographic);
    }

    /// <summary>
    /// Applies to the whole camera group, with no debug-flying or transit check.
    /// </summary>
    static public void SetCameraOrthographic(Camera _camera, bool _orthographic)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            cameras[nextCamera].orthographic = _orthographic;
        }
    }

    static public void SetMainCameraOrthographicSize(float _orthographicSize)
    {
        SetCameraOrthographicSize(Manager_CameraVisuals.main, _orthographicSize);
    }

    /// <summary>
    /// Like SetCameraOrthographic, this is unguarded and group-wide. The size only affects cameras
    /// that are orthographic.
    /// </summary>
    static public void SetCameraOrthographicSize(Camera _camera, float _orthographicSize)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            cameras[nextCamera].orthographicSize = _orthographicSize;
        }
    }

    static public void SetMainCameraFadeValue(float _value, Color _color)
    {
        SetCameraFadeValue(Manager_CameraVisuals.main, _value, _color);
    }

    /// <summary>
    /// After the debug-flying check, forwards the fade value and color to Utility_Fading.SetFade.
    /// </summary>
    static public void SetCameraFadeValue(Camera _camera, float _value, Color _color)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;

        Utility_Fading.SetFade(_value, _color);
    }

    /// <summary>
    /// Each camera in the group gets the same normalized viewport rectangle. Unlike most setters,
    /// this has no debug-flying or transit check.
    /// </summary>
    static public void SetCameraViewRect(Camera _camera, Rect _rect)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            cameras[nextCamera].rect = new Rect(_rect);
        }
    }

    static public void SetMainCameraCullingMask(int _cullingMask)
    {
        SetCameraCullingMask(Manager_CameraVisuals.main, _cullingMask);
    }

    /// <summary>
    /// Only the given camera's mask changes, not its group, and the debug-flying check is not made.
    /// </summary>
    static public void SetCameraCullingMask(Camera _camera, int _cullingMask)
    {
        _camera.cullingMask = _cullingMask;
    }

    /// <summary>
    /// Writes both color stroke light sources for every camera in the group that has a
    /// PostProcessingBehaviour. _enabled does not switch the effect on or off. It chooses between
    /// the passed values and the defaults in T_23E75CD1.s_defaultColorStrokesSettings.
    /// </summary>
    static public void SetCameraColorStrokesValues(
        Camera _camera,
        bool _enabled,
        Vector3 _colorStroke0Position,
        Vector3 _colorStroke0Size,
        Color32 _colorStroke0Color,
        Vector3 _colorStroke1Position,
        Vector3 _colorStroke1Size,
        Color32 _colorStroke1Color
        )
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            // Cameras without the component come back from the cache as null and are skipped, so
            // only part of a group may be updated.
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                // The settings are read into a local and edited there. The assignment back to
                // settings at the end is what stores the edits on the profile.
                ColorStrokesModel.Settings settings = postProcessingProfile.profile.colorStrokes.settings;
                if (_enabled == true)
                {
                    settings.lightSrcPos0 = _colorStroke0Position;
                    settings.lightSrcSize0 = _colorStroke0Size;
                    settings.lightSrcColor0 = _colorStroke0Color;

                    settings.lightSrcPos1 = _colorStroke1Position;
                    settings.lightSrcSize1 = _colorStroke1Size;
                    settings.lightSrcColor1 = _colorStroke1Color;
                }
                else
                {
                    // With _enabled false, both strokes are reset to the shared defaults rather
                    // than keeping their last values.
                    settings.lightSrcPos0 = T_23E75CD1.s_defaultColorStrokesSettings.m_colorStroke0Position;
                    settings.lightSrcSize0 = T_23E75CD1.s_defaultColorStrokesSettings.m_colorStroke0Size;
                    settings.lightSrcColor0 = T_23E75CD1.s_defaultColorStrokesSettings.m_colorStroke0Color;

                    settings.lightSrcPos1 = T_23E75CD1.s_defaultColorStrokesSettings.m_colorStroke1Position;
                    settings.lightSrcSize1 = T_23E75CD1.s_defaultColorStrokesSettings.m_colorStroke1Size;
                    settings.lightSrcColor1 = T_23E75CD1.s_defaultColorStrokesSettings.m_colorStroke1Color;
                }


                postProcessingProfile.profile.colorStrokes.settings = settings;
            }
        }
    }

    static public void SetMainCameraColorStrokesPosition0(Vector3 _value)
    {
        SetCameraColorStrokesPosition0(Manager_CameraVisuals.main, _value);
    }
    /// <summary>
    /// The single-field stroke setters from here each change one value and leave every other
    /// setting as read from the profile.
    /// </summary>
    static public void SetCameraColorStrokesPosition0(Camera _camera, Vector3 _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ColorStrokesModel.Settings settings = postProcessingProfile.profile.colorStrokes.settings;
                settings.lightSrcPos0 = _value;
                postProcessingProfile.profile.colorStrokes.settings = settings;
            }
        }
    }

    static public void SetMainCameraColorStrokesSize0(Vector3 _value)
    {
        SetCameraColorStrokesSize0(Manager_CameraVisuals.main, _value);
    }
    /// <summary>
    /// Changes only the first stroke's size, using the same read, edit and write-back as the other
    /// stroke setters.
    /// </summary>
    static public void SetCameraColorStrokesSize0(Camera _camera, Vector3 _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ColorStrokesModel.Settings settings = postProcessingProfile.profile.colorStrokes.settings;
                settings.lightSrcSize0 = _value;
                postProcessingProfile.profile.colorStrokes.settings = settings;
            }
        }
    }

    static public void SetMainCameraColorStrokesColor0(Color32 _value)
    {
        SetCameraColorStrokesColor0(Manager_CameraVisuals.main, _value);
    }
    /// <summary>
    /// The Color32 is stored as given, alpha included.
    /// </summary>
    static public void SetCameraColorStrokesColor0(Camera _camera, Color32 _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ColorStrokesModel.Settings settings = postProcessingProfile.profile.colorStrokes.settings;
                settings.lightSrcColor0 = _value;
                postProcessingProfile.profile.colorStrokes.settings = settings;
            }
        }
    }

    static public void SetMainCameraColorStrokesPosition1(Vector3 _value)
    {
        SetCameraColorStrokesPosition1(Manager_CameraVisuals.main, _value);
    }
    /// <summary>
    /// Second-stroke counterpart of SetCameraColorStrokesPosition0.
    /// </summary>
    static public void SetCameraColorStrokesPosition1(Camera _camera, Vector3 _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ColorStrokesModel.Settings settings = postProcessingProfile.profile.colorStrokes.settings;
                settings.lightSrcPos1 = _value;
                postProcessingProfile.profile.colorStrokes.settings = settings;
            }
        }
    }

    static public void SetMainCameraColorStrokesSize1(Vector3 _value)
    {
        SetCameraColorStrokesSize1(Manager_CameraVisuals.main, _value);
    }
    /// <summary>
    /// Changes only the second stroke's size.
    /// </summary>
    static public void SetCameraColorStrokesSize1(Camera _camera, Vector3 _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ColorStrokesModel.Settings settings = postProcessingProfile.profile.colorStrokes.settings;
                settings.lightSrcSize1 = _value;
                postProcessingProfile.profile.colorStrokes.settings = settings;
            }
        }
    }

    static public void SetMainCameraColorStrokesColor1(Color32 _value)
    {
        SetCameraColorStrokesColor1(Manager_CameraVisuals.main, _value);
    }
    /// <summary>
    /// Changes only the second stroke's color.
    /// </summary>
    static public void SetCameraColorStrokesColor1(Camera _camera, Color32 _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ColorStrokesModel.Settings settings = postProcessingProfile.profile.colorStrokes.settings;
                settings.lightSrcColor1 = _value;
                postProcessingProfile.profile.colorStrokes.settings = settings;
            }
        }
    }

    /// <summary>
    /// Sets every depth-of-field value for the group in one pass. Unlike the color stroke and
    /// vignette setters, _enabled here switches the effect itself. It also sets the profile's debug
    /// view mode, so _visualize false clears any UserLut debug view set by the color correction
    /// methods.
    /// </summary>
    static public void SetCameraDOFValues(Camera _camera, bool _enabled, bool _visualize, float _focalDistance, float _focalLength, float _aperture, int _kernalSize, bool _fixAlpha)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                postProcessingProfile.profile.depthOfField.enabled = _enabled;

                DepthOfFieldModel.Settings settings = postProcessingProfile.profile.depthOfField.settings;
                settings.focusDistance = _focalDistance;
                settings.focalLength = _focalLength;
                settings.aperture = _aperture;
                // 0 and any value outside 1 to 3 give Small; for example, -1 and 7 both give
                // Small. The values 1, 2 and 3 give Medium, Large and VeryLarge.
                switch (_kernalSize)
                {
                    case 0:
                    default:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.Small;
                        break;

                    case 1:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.Medium;
                        break;

                    case 2:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.Large;
                        break;

                    case 3:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.VeryLarge;
                        break;
                }
                postProcessingProfile.profile.depthOfField.settings = settings;


                // debugViews holds a single mode for the profile, so this method and the CC debug
                // setters overwrite each other, and the last call wins.
                BuiltinDebugViewsModel.Settings settings2 = postProcessingProfile.profile.debugViews.settings;
                if (_visualize == true)
                {
                    settings2.mode = BuiltinDebugViewsModel.Mode.FocusPlane;
                }
                else
                {
                    settings2.mode = BuiltinDebugViewsModel.Mode.None;
                }
                postProcessingProfile.profile.debugViews.settings = settings2;
            }
        }
    }

    static public void SetMainCameraDOFActive(bool _value)
    {
        SetCameraDOFActive(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Toggles only the enabled flag. Focus, aperture and kernel settings stay as they were.
    /// </summary>
    static public void SetCameraDOFActive(Camera _camera, bool _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                postProcessingProfile.profile.depthOfField.enabled = _value;
            }
        }
    }

    static public void SetMainCameraDOFVisualizeActive(bool _value)
    {
        SetCameraDOFVisualizeActive(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Sets FocusPlane or None on the shared debug mode. Passing false also clears a UserLut view.
    /// </summary>
    static public void SetCameraDOFVisualizeActive(Camera _camera, bool _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                BuiltinDebugViewsModel.Settings settings = postProcessingProfile.profile.debugViews.settings;
                if (_value == true)
                {
                    settings.mode = BuiltinDebugViewsModel.Mode.FocusPlane;
                }
                else
                {
                    settings.mode = BuiltinDebugViewsModel.Mode.None;
                }
                postProcessingProfile.profile.debugViews.settings = settings;
            }
        }
    }

    static public void SetMainCameraDOFFocalDist(float _value)
    {
        SetCameraDOFFocalDist(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Each single-field DOF setter from here reads the settings, changes one field and writes the
    /// copy back, leaving the enabled flag untouched.
    /// </summary>
    static public void SetCameraDOFFocalDist(Camera _camera, float _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                DepthOfFieldModel.Settings settings = postProcessingProfile.profile.depthOfField.settings;
                settings.focusDistance = _value;
                postProcessingProfile.profile.depthOfField.settings = settings;
            }
        }
    }

    static public void SetMainCameraDOFFocalLength(float _value)
    {
        SetCameraDOFFocalLength(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Changes only focalLength.
    /// </summary>
    static public void SetCameraDOFFocalLength(Camera _camera, float _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                DepthOfFieldModel.Settings settings = postProcessingProfile.profile.depthOfField.settings;
                settings.focalLength = _value;
                postProcessingProfile.profile.depthOfField.settings = settings;
            }
        }
    }

    static public void SetMainCameraDOFAperture(float _value)
    {
        SetCameraDOFAperture(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Changes only aperture.
    /// </summary>
    static public void SetCameraDOFAperture(Camera _camera, float _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {

                DepthOfFieldModel.Settings settings = postProcessingProfile.profile.depthOfField.settings;
                settings.aperture = _value;
                postProcessingProfile.profile.depthOfField.settings = settings;
            }
        }
    }

    static public void SetMainCameraDOFKernelSize(int _value)
    {
        SetCameraDOFKernelSize(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Uses the same kernel mapping as SetCameraDOFValues: 0 and unknown values give Small.
    /// </summary>
    static public void SetCameraDOFKernelSize(Camera _camera, int _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                DepthOfFieldModel.Settings settings = postProcessingProfile.profile.depthOfField.settings;
                switch (_value)
                {
                    case 0:
                    default:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.Small;
                        break;

                    case 1:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.Medium;
                        break;

                    case 2:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.Large;
                        break;

                    case 3:
                        settings.kernelSize = DepthOfFieldModel.KernelSize.VeryLarge;
                        break;
                }
                postProcessingProfile.profile.depthOfField.settings = settings;
            }
        }
    }

    static public void SetMainCameraDOFRenderBeforeAlpha(bool _value)
    {
        SetCameraDOFRenderBeforeAlpha(Manager_CameraVisuals.main, _value);
    }

    static public void SetCameraDOFRenderBeforeAlpha(Camera _camera, bool _value)
    {
    }

    /// <summary>
    /// Sets the user LUT's falloff start, falloff width and weight, then chooses the UserLut or
    /// None debug view. userLut.enabled is not changed here.
    /// </summary>
    static public void SetCameraCCValues(Camera _camera, bool _debugEnabled, float _fallOffStart, float _fallOffWidth, float _weight)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {

                UserLutModel.Settings settings = postProcessingProfile.profile.userLut.settings;
                settings.falloffStart = _fallOffStart;
                settings.falloffWidth = _fallOffWidth;
                settings.weight = _weight;
                postProcessingProfile.profile.userLut.settings = settings;

                // With _debugEnabled false the shared mode becomes None, which also hides a
                // FocusPlane view set by the DOF methods.
                BuiltinDebugViewsModel.Settings settings2 = postProcessingProfile.profile.debugViews.settings;
                if (_debugEnabled == true)
                {
                    settings2.mode = BuiltinDebugViewsModel.Mode.UserLut;
                }
                else
                {
                    settings2.mode = BuiltinDebugViewsModel.Mode.None;
                }
                postProcessingProfile.profile.debugViews.settings = settings2;
            }
        }
    }

    static public void SetMainCameraCCDebug(bool _value)
    {
        SetCameraCCDebug(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// From here on the CC setters have no debug-flying check, so unlike the DOF and vignette
    /// setters they still apply while debug flying.
    /// </summary>
    static public void SetCameraCCDebug(Camera _camera, bool _value)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                BuiltinDebugViewsModel.Settings settings = postProcessingProfile.profile.debugViews.settings;
                if (_value == true)
                {
                    settings.mode = BuiltinDebugViewsModel.Mode.UserLut;
                }
                else
                {
                    settings.mode = BuiltinDebugViewsModel.Mode.None;
                }
                postProcessingProfile.profile.debugViews.settings = settings;
            }
        }
    }

    static public void SetMainCameraCCFallofStart(float _value)
    {
        SetCameraCCFallofStart(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Changes only userLut.settings.falloffStart for each camera in the group.
    /// </summary>
    static public void SetCameraCCFallofStart(Camera _camera, float _value)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                UserLutModel.Settings settings = postProcessingProfile.profile.userLut.settings;
                settings.falloffStart = _value;
                postProcessingProfile.profile.userLut.settings = settings;
            }
        }
    }

    static public void SetMainCameraCCFallofWidth(float _value)
    {
        SetCameraCCFallofWidth(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Changes only userLut.settings.falloffWidth.
    /// </summary>
    static public void SetCameraCCFallofWidth(Camera _camera, float _value)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                UserLutModel.Settings settings = postProcessingProfile.profile.userLut.settings;
                settings.falloffWidth = _value;
                postProcessingProfile.profile.userLut.settings = settings;
            }
        }
    }

    static public void SetMainCameraCCFallofWeight(float _value)
    {
        SetCameraCCFallofWeight(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Changes only userLut.settings.weight.
    /// </summary>
    static public void SetCameraCCFallofWeight(Camera _camera, float _value)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                UserLutModel.Settings settings = postProcessingProfile.profile.userLut.settings;
                settings.weight = _value;
                postProcessingProfile.profile.userLut.settings = settings;
            }
        }
    }

    static public void SetMainCameraCCBrightness(float _value)
    {
        SetCameraCCBrightness(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Writes colorGrading.settings.basic.brightnessAdjust. The nested field is edited on the local
    /// copy and kept by assigning the whole settings back.
    /// </summary>
    static public void SetCameraCCBrightness(Camera _camera, float _value)
    {
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ColorGradingModel.Settings settings = postProcessingProfile.profile.colorGrading.settings;
                settings.basic.brightnessAdjust = _value;
                postProcessingProfile.profile.colorGrading.settings = settings;
            }
        }
    }

    /// <summary>
    /// Writes vignette intensity and smoothness and chromatic aberration intensity together. With
    /// _enabled false it writes the values from T_23E75CD1.s_defaultVignetteSettings instead, and
    /// neither effect's enabled flag is changed.
    /// </summary>
    static public void SetCameraVignetteAndChromaticAberrationValues(Camera _camera, bool _enabled, float _vignetteAmount, float _vignetteSmoothness, float _chromaticAberration)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                VignetteModel.Settings settingsV = postProcessingProfile.profile.vignette.settings;
                ChromaticAberrationModel.Settings settingsCA = postProcessingProfile.profile.chromaticAberration.settings;
                if (_enabled == false)
                {
                    settingsV.intensity = T_23E75CD1.s_defaultVignetteSettings.m_vignetting;
                    settingsV.smoothness = T_23E75CD1.s_defaultVignetteSettings.m_smoothness;
                    settingsCA.intensity = T_23E75CD1.s_defaultVignetteSettings.m_chromaticAberration;
                }
                else
                {
                    settingsV.intensity = _vignetteAmount;
                    settingsV.smoothness = _vignetteSmoothness;
                    settingsCA.intensity = _chromaticAberration;
                }
                // Both copies are assigned back after the branch, so the two effects always change
                // together in this call.
                postProcessingProfile.profile.vignette.settings = settingsV;
                postProcessingProfile.profile.chromaticAberration.settings = settingsCA;
            }
        }
    }

    static public void SetMainCameraVignetting(float _value)
    {
        SetCameraVignetting(Manager_CameraVisuals.main, _value);
    }
    /// <summary>
    /// Changes only vignette intensity. Smoothness and chromatic aberration keep their values.
    /// </summary>
    static public void SetCameraVignetting(Camera _camera, float _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                VignetteModel.Settings settings = postProcessingProfile.profile.vignette.settings;
                settings.intensity = _value;
                postProcessingProfile.profile.vignette.settings = settings;
            }
        }
    }

    static public void SetMainCameraSmoothness(float _value)
    {
        SetCameraSmoothness(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Acts on the vignette's smoothness field.
    /// </summary>
    static public void SetCameraSmoothness(Camera _camera, float _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                VignetteModel.Settings settings = postProcessingProfile.profile.vignette.settings;
                settings.smoothness = _value;
                postProcessingProfile.profile.vignette.settings = settings;
            }
        }
    }

    static public void SetMainCameraChromaticAberration(float _value)
    {
        SetCameraChromaticAberration(Manager_CameraVisuals.main, _value);
    }

    /// <summary>
    /// Changes only chromaticAberration intensity.
    /// </summary>
    static public void SetCameraChromaticAberration(Camera _camera, float _value)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        for (int nextCamera = 0; nextCamera < cameras.Length; ++nextCamera)
        {
            PostProcessingBehaviour postProcessingProfile = GetPostProcessingProfileFromCameraInstance(cameras[nextCamera]);
            if (postProcessingProfile != null)
            {
                ChromaticAberrationModel.Settings settings = postProcessingProfile.profile.chromaticAberration.settings;
                settings.intensity = _value;
                postProcessingProfile.profile.chromaticAberration.settings = settings;
            }
        }
    }

    /// <summary>
    /// Fog is set through RenderSettings, which is global, so the values reach every camera
    /// whatever _camera is passed. With _enabled false it writes the
    /// T_23E75CD1.s_defaultFogSettings values instead. RenderSettings.fog itself is not switched on
    /// or off.
    /// </summary>
    static public void SetCameraGlobalFogValues(Camera _camera, bool _enabled, Color32 _color, float _minDistance, float _maxDistance)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        Camera[] cameras = GetCameraInstancesFromCameraReference(_camera);
        if (_enabled == false)
        {
            RenderSettings.fogColor = T_23E75CD1.s_defaultFogSettings.m_globalFogColor;
            RenderSettings.fogStartDistance = T_23E75CD1.s_defaultFogSettings.m_globalFogMinDistance;
            RenderSettings.fogEndDistance = T_23E75CD1.s_defaultFogSettings.m_globalFogMaxDistance;
        }
        else
        {
            RenderSettings.fogColor = _color;
            RenderSettings.fogStartDistance = _minDistance;
            RenderSettings.fogEndDistance = _maxDistance;
        }
    }

    static public void SetMainCameraGlobalFogColor(Color32 _value, bool _enabled)
    {
        SetCameraGlobalFogColor(Manager_CameraVisuals.main, _value, _enabled);
    }
    /// <summary>
    /// Each single-value fog setter takes its own _enabled flag. A call with false restores only
    /// that one default, here the color, and leaves the start and end distances as they are.
    /// </summary>
    static public void SetCameraGlobalFogColor(Camera _camera, Color32 _value, bool _enabled)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        if (_enabled == false)
        {
            RenderSettings.fogColor = T_23E75CD1.s_defaultFogSettings.m_globalFogColor;
        }
        else
        {
            RenderSettings.fogColor = _value;
        }
    }

    static public void SetMainCameraGlobalFogMinDistance(float _value, bool _enabled)
    {
        SetCameraGlobalFogMinDistance(Manager_CameraVisuals.main, _value, _enabled);
    }

    /// <summary>
    /// Start distance only. Start and end distances are used by Unity's linear fog mode.
    /// </summary>
    static public void SetCameraGlobalFogMinDistance(Camera _camera, float _value, bool _enabled)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        if (_enabled == false)
        {
            RenderSettings.fogStartDistance = T_23E75CD1.s_defaultFogSettings.m_globalFogMinDistance;
        }
        else
        {
            RenderSettings.fogStartDistance = _value;
        }
    }

    static public void SetMainCameraGlobalFogMaxDistance(float _value, bool _enabled)
    {
        SetCameraGlobalFogMaxDistance(Manager_CameraVisuals.main, _value, _enabled);
    }

    /// <summary>
    /// End distance only, with the same default fallback as the start setter.
    /// </summary>
    static public void SetCameraGlobalFogMaxDistance(Camera _camera, float _value, bool _enabled)
    {
        if (Manager_GameMode.Instance.m_gameModeManager.isDebugFlying) return;
        if (_enabled == false)
        {
            RenderSettings.fogEndDistance = T_23E75CD1.s_defaultFogSettings.m_globalFogMaxDistance;
        }
        else
        {
            RenderSettings.fogEndDistance = _value;
        }
    }

    /// <summary>
    /// Reads from the same object the main-camera setters move. A value read here and passed to
    /// SetMainCameraLocalPosition therefore leaves the scene unchanged.
    /// </summary>
    static public Vector3 GetMainCameraLocalPosition()
    {
        if (cameraParentObject != null)
        {
            return cameraParentObject.transform.localPosition;
        }
        else
        {
            return Manager_CameraVisuals.main.transform.localPosition;
        }
    }

    /// <summary>
    /// Returns localRotation, matching what SetCameraRotation writes for the main camera.
    /// </summary>
    static public Quaternion GetMainCameraLocalRotation()
    {
        if (cameraParentObject != null)
        {
            return cameraParentObject.transform.localRotation;
        }
        else
        {
            return Manager_CameraVisuals.main.transform.localRotation;
        }
    }
}
