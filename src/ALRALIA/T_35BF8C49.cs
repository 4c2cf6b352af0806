/*
 * Holds a set of camera settings that are driven by a timeline, covering view, clipping, depth of
 * field, color strokes, color correction, vignette, fog and fade, and writes them onto Unity
 * cameras. A single changed property reaches the main camera when the control mode is kMain, and
 * reaches the pip camera when this instance is the registered pip camera. ApplyValues writes every
 * setting at once. Camera shake events are collected into a dictionary keyed by uniqueId, from
 * event handlers or from a scan of the timelines, and UpdateShake blends them into one stored
 * position and rotation offset. That offset is added on every position and rotation write. Fade
 * comes from averaging the active transition events each time TimeChanged runs. The second class
 * only stores orbit and movement speed settings.
 */
using System.Collections.Generic;
using UnityEngine;
using GALROLIA3;
using BRAROTOR;
using ALRALIA;

namespace ALRALIA
{
    /// <summary>
    /// Every write of position or rotation goes through the stored shake offsets, so a shake in
    /// progress survives edits and re-applies. Many properties are matched in ApplyPropertyToCamera
    /// by literal strings, so renaming one of them also means updating its string there.
    /// </summary>
    public class T_35BF8C49 : BRAROTOR.T_4B84CB26
	{
        /// <summary>
        /// kMain routes property changes, fade updates, shake computation and orbit updates to the
        /// main camera. kNone leaves the main camera alone, and UpdateShake returns without
        /// computing anything in that mode.
        /// </summary>
        public enum eCameraControl
        {
            kNone,
            kMain
        }

        /// <summary>
        /// From kCamera_Default onward the values grow by one: k8 is 2, k16 is 3, and k256 is 7. So
        /// the underlying integer is an index and not the sample count.
        /// </summary>
        public enum eBlurSamples
        {
            kOff = 0,
            kCamera_Default = 1,
            k8,
            k16,
            k32,
            k64,
            k128,
            k256
        }

        /// <summary>
        /// Together with the next three defaults, InitValues copies this into the matching
        /// property.
        /// </summary>
        private static float s_defaultClippingNear = 0.1f;
        private static float s_defaultClippingFar = 50000f;
        private static float s_defaultFOV = 50f;
        private static float s_defaultOrthographicSize = 5f;
        /// <summary>
        /// Starts at kNone, the zero member, until SetControlMode changes it.
        /// </summary>
        private eCameraControl m_eCameraControl;
        
        /// <summary>
        /// InitValues assigns this to localPosition. It is public and static, so changing it
        /// affects every instance initialised afterwards.
        /// </summary>
        public static Vector3 s_defaultPosition = new Vector3(-10, 10, 10);

        /// <summary>
        /// Timeline time of the last completed shake computation. UpdateShake returns early when
        /// asked for this same time unless force is true.
        /// </summary>
        private float m_cachedTotalCameraShakeTime;
        /// <summary>
        /// The six colorStroke fields are the initial values of the stroke properties. ApplyValues
        /// and the useColorStrokes branch pass all of them together.
        /// </summary>
        private Vector3 m_colorStroke0Position = new Vector3(0f, 1.2f, 0.2f);
        private Vector3 m_colorStroke0Size = new Vector3(2.4f, 1.24f, 0.2f);
        private Color32 m_colorStroke0Color = new Color32(4, 23, 187, 206);
        private Vector3 m_colorStroke1Position = new Vector3(0f, -1.2f, 0.4f);
        private Vector3 m_colorStroke1Size = new Vector3(3f, 1f, 0.5f);
        private Color32 m_colorStroke1Color = new Color32(0, 82, 29, 15);
        /// <summary>
        /// When in kMain mode, this value is handed to T_BE09BA06.s_instance.ApplyOrbitObjectPos.
        /// </summary>
        private Vector3 m_orbitPosition = Vector3.zero;
        private float m_orthographicSize = 5f;

        /// <summary>
        /// -1 means no collection has happened for the time about to be evaluated. The shake
        /// handlers stamp the current time here, so an UpdateShake at that same time keeps the
        /// events they added instead of clearing them through GatherShakeEvents.
        /// </summary>
        private float m_atTimelineTimeTheEventsToUseWereGathered = -1f;
        /// <summary>
        /// Keyed by uniqueId, so an event reached through a handler and again through the timeline
        /// scan, or through several timelines, is blended only once. UpdateShake empties it after
        /// each computation.
        /// </summary>
        private Dictionary<string, BRAROTOR.TimelineEvent> m_allCameraShakeEventsToUse = new Dictionary<string, BRAROTOR.TimelineEvent>();
        /// <summary>
        /// Reused by GatherShakeEvents on each call; it is cleared and refilled there.
        /// </summary>
        private List<T_156BDACC> m_allTimelinesToCheck = new List<T_156BDACC>();
        /// <summary>
        /// Zero and identity until a shake computation stores a result. The position offset is
        /// added to localPosition, and the rotation offset is multiplied on the right of
        /// localRotation, so it acts in the camera's own local frame.
        /// </summary>
        private Vector3 m_lastGeneratedTotalCameraShakeOffsetPosition = Vector3.zero;
        private Quaternion m_lastGeneratedTotalCameraShakeOffsetRotationAsQuaternion = Quaternion.identity;
        
		public T_35BF8C49()
		{
		}

        public eCameraControl GetControlMode 
        {
            get { return m_eCameraControl; }
        }

        /// <summary>
        /// ApplyPropertyToCamera compares incoming property names against this constant.
        /// </summary>
        public const string c_focalLengthPropertyName = "focalLength";
        /// <summary>
        /// Turned into a field of view by T_421B9CDF.SetCameraFOVFromFocalLength with the fixed
        /// 1280f argument. InitValues sets it to s_defaultFOV, which is 50.
        /// </summary>
        public float focalLength
        {
            set;
            get;
        }

        public const string c_orbitRotationPropertyName = "orbitRotation";

        public bool useDepthOfField
        {
            set;
            get;
        }
        public bool dofVisualize
        {
            set;
            get;
        }
        public float focalDistance
        {
            set;
            get;
        }
        public float dofFocalLength
        {
            set;
            get;
        }
        public float aperture
        {
            set;
            get;
        }

        /// <summary>
        /// When this is false, changes to single stroke properties fall through in
        /// ApplyPropertyToCamera and are not written. Turning it on writes all six stroke values at
        /// once.
        /// </summary>
        public bool useColorStrokes
        {
            set;
            get;
        }

        public Vector3 colorStroke0Position
        {
            get { return m_colorStroke0Position; }
            set { m_colorStroke0Position = value; }
        }
        public Vector3 colorStroke0Size
        {
            get { return m_colorStroke0Size; }
            set { m_colorStroke0Size = value; }
        }
        public Color32 colorStroke0Color
        {
            get { return m_colorStroke0Color; }
            set { m_colorStroke0Color = value; }
        }
        public Vector3 colorStroke1Position
        {
            get { return m_colorStroke1Position; }
            set { m_colorStroke1Position = value; }
        }
        public Vector3 colorStroke1Size
        {
            get { return m_colorStroke1Size; }
            set { m_colorStroke1Size = value; }
        }
        public Color32 colorStroke1Color
        {
            get { return m_colorStroke1Color; }
            set { m_colorStroke1Color = value; }
        }

        //Custom DoF Params
        [BRAROTOR.PropertyTagD]
        public float focalSize
        {
            set;
            get;
        }

        [BRAROTOR.PropertyTagD]
        public float maxBlurDistance
        {
            set;
            get;
        }

        [BRAROTOR.PropertyTagD]
        public bool nearBlur
        {
            set;
            get;
        }

        [BRAROTOR.PropertyTagD]
        public float nearBlurOverlapSize
        {
            set;
            get;
        }

        [BRAROTOR.PropertyTagD]
        public float blurredCorners
        {
            set;
            get;
        }

        [BRAROTOR.PropertyTagD]
        public float blurDistance
        {
            set;
            get;
        }

        /// <summary>
        /// Written to the camera only by the "kernelSize" branch and by SetCameraDOFValues in
        /// ApplyValues.
        /// </summary>
        public int kernelSize
        {
            set;
            get;
        }
        public bool renderBeforeAlpha
        {
            set;
            get;
        }

        //Simple Orbit On Object Cam Settings
        public const string c_orbitPositionPropertyName = "orbitPosition";
         
         public Vector3 orbitPosition
         {
             get
             {
                 return m_orbitPosition;
             }
             set
             {
                 m_orbitPosition = value;
             }
         }

         public bool colorCorrectionDebug
         {
             set;
             get;
         }
         public float colorCorrectionFalloffStart
         {
             set;
             get;
         }
         public float colorCorrectionFalloffWidth
         {
             set;
             get;
         }
         public float colorCorrectionWeight
         {
             set;
             get;
         }

         /// <summary>
         /// Gates the vignetting, smoothness and chromaticAberration branches in the same way
         /// useColorStrokes gates the stroke branches.
         /// </summary>
         public bool useCustomVignette
         {
             set;
             get;
         }
         public float vignetting
         {
             set;
             get;
         }
         public float smoothness
         {
             set;
             get;
         }
         public float chromaticAberration
         {
             set;
             get;
         }

         /// <summary>
         /// The fog branches are not gated by this flag. They pass it along with each changed fog
         /// value instead.
         /// </summary>
         public bool useCustomGlobalFog
         {
             set;
             get;
         }
         public Color32 globalFogColor
         {
             set;
             get;
         }
         public float globalFogMinDistance
         {
             set;
             get;
         }
         public float globalFogMaxDistance
         {
             set;
             get;
         }

         /// <summary>
         /// Matched by the literal "clippingNear" in ApplyPropertyToCamera, not by a constant. The
         /// same holds for clippingFar, orthographicSize and most other properties.
         /// </summary>
         public float clippingNear
         {
             set;
             get;
         }
         public float clippingFar
         {
             set;
             get;
         }
         public eBlurSamples blurSamples
         {
             set;
             get;
         }
         /// <summary>
         /// Backed by m_orthographicSize, which starts at 5. InitValues sets it to
         /// s_defaultOrthographicSize.
         /// </summary>
         public float orthographicSize
         {
             set
             {
                 m_orthographicSize = value;
             }
             get
             {
                 return m_orthographicSize;
             }
         }
         /// <summary>
         /// There is no single-property branch for this. It reaches a camera only through
         /// SetCameraViewValues in ApplyValues.
         /// </summary>
         public bool orthographic
         {
             set;
             get;
         }
         /// <summary>
         /// Copied to the top-down orbit camera's lockToTopDown only in ApplyValues and
         /// ApplyPosRotValues, and only in kMain mode.
         /// </summary>
         public bool lockedToTopDown
         {
             get;
             set;
         }

         /// <summary>
         /// UpdateFade overwrites this from the active transitions, so a value set directly lasts
         /// only until the next fade update.
         /// </summary>
         public float fadeValue
         {
             set;
             get;
         }
         public Color fadeColor
         {
             set;
             get;
         }

        protected override bool _1BF2ADBE5
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Only assigns properties and does not push them to any camera. A camera picks them up on
        /// a later ApplyValues or property change.
        /// </summary>
        public virtual void InitValues()
        { 
            orthographic = false;
            lockedToTopDown = false;
            clippingFar = s_defaultClippingFar;
            clippingNear = s_defaultClippingNear;
            focalLength = s_defaultFOV;
            localPosition = s_defaultPosition;
            orthographicSize = s_defaultOrthographicSize;
        }

        /// <summary>
        /// Base handling runs first, and the changed value is then forwarded to whichever cameras
        /// this instance drives.
        /// </summary>
        public override void PropertyChanged(string propertyName)
		{
			base.PropertyChanged(propertyName);
			ApplyPropertyToCameras(propertyName);
		}

		/// <summary>
		/// Both cameras receive the property when this instance is in kMain mode and is also the
		/// pip camera instance.
		/// </summary>
		private void ApplyPropertyToCameras(string propertyName)
		{
            if (GetControlMode == eCameraControl.kMain)
            {
                ApplyPropertyToCamera(T_34182F31.main, propertyName);
            }
            if (T_EBF865AC.s_instance.camMgr.pipCameraInstance == this)
            {
                ApplyPropertyToCamera(T_EBF865AC.s_instance.camMgr.pipCamera, propertyName);
            }
		}

		/// <summary>
		/// Writes nothing while the instance is inactive or while debug flying is on. When
		/// m_updatingFromCamNav is true, the per-property writes are skipped but the orbit block
		/// below still runs. Only the first matching branch executes, and Equals compares the name
		/// exactly with case. When useColorStrokes or useCustomVignette is off, a change to one of
		/// the values they gate is dropped. Turning the flag back on pushes the current values.
		/// </summary>
		private void ApplyPropertyToCamera(Camera camera, string propertyName)
		{
            if (active && !T_A6E913D1.Instance.m_gameModeManager.isDebugFlying)
            {
                if (m_updatingFromCamNav == false)
                {
                    if (propertyName.Equals(c_positionPropertyName))
                    {
                        // The shake offset is included so that editing the position does not
                        // cancel a shake in progress.
                        T_421B9CDF.SetCameraPosition(camera, localPosition + m_lastGeneratedTotalCameraShakeOffsetPosition);
                    }
                    else if (propertyName.Equals(c_rotationPropertyName))
                    {
                        T_421B9CDF.SetCameraRotation(camera, localRotation * m_lastGeneratedTotalCameraShakeOffsetRotationAsQuaternion);
                    }
                    else if (propertyName.Equals(c_focalLengthPropertyName))
                    {
                        // The fixed 1280f is passed through to the conversion unchanged.
                        T_421B9CDF.SetCameraFOVFromFocalLength(camera, focalLength, 1280f);
                    }
                    else if (propertyName.Equals("clippingNear"))
                    {
                        T_421B9CDF.SetCameraNearClip(camera, clippingNear);
                    }
                    else if (propertyName.Equals("clippingFar"))
                    {
                        T_421B9CDF.SetCameraFarClip(camera, clippingFar);
                    }
                    else if (propertyName.Equals("orthographicSize"))
                    {
                        T_421B9CDF.SetCameraOrthographicSize(camera, orthographicSize);
                    }
                    else if (propertyName.Equals("fadeValue"))
                    {
                        // Color is sent together with the value, so UpdateFade sets fadeColor
                        // before it reaches this branch.
                        T_421B9CDF.SetCameraFadeValue(camera, fadeValue, fadeColor);
                    }
                    else if (propertyName.Equals("useColorStrokes"))
                    {
                        T_421B9CDF.SetCameraColorStrokesValues(camera, useColorStrokes, colorStroke0Position, colorStroke0Size, colorStroke0Color, 
                                                                colorStroke1Position, colorStroke1Size, colorStroke1Color);
                    }
                    else if (propertyName.Equals("colorStroke0Position") && useColorStrokes)
                    {
                        T_421B9CDF.SetCameraColorStrokesPosition0(camera, colorStroke0Position);
                    }
                    else if (propertyName.Equals("colorStroke0Size") && useColorStrokes)
                    {
                        T_421B9CDF.SetCameraColorStrokesSize0(camera, colorStroke0Size);
                    }
                    else if (propertyName.Equals("colorStroke0Color") && useColorStrokes)
                    {
                        T_421B9CDF.SetCameraColorStrokesColor0(camera, colorStroke0Color);
                    }
                    else if (propertyName.Equals("colorStroke1Position") && useColorStrokes)
                    {
                        T_421B9CDF.SetCameraColorStrokesPosition1(camera, colorStroke1Position);
                    }
                    else if (propertyName.Equals("colorStroke1Size") && useColorStrokes)
                    {
                        T_421B9CDF.SetCameraColorStrokesSize1(camera, colorStroke1Size);
                    }
                    else if (propertyName.Equals("colorStroke1Color") && useColorStrokes)
                    {
                        T_421B9CDF.SetCameraColorStrokesColor1(camera, colorStroke1Color);
                    }
                    else if (propertyName.Equals("useDepthOfField"))
                    {
                        T_421B9CDF.SetCameraDOFActive(camera, useDepthOfField);
                    }
                    else if (propertyName.Equals("dofVisualize"))
                    {
                        T_421B9CDF.SetCameraDOFVisualizeActive(camera, dofVisualize);
                    }
                    else if (propertyName.Equals("focalDistance"))
                    {
                        T_421B9CDF.SetCameraDOFFocalDist(camera, focalDistance);
                    }
                    else if (propertyName.Equals("dofFocalLength"))
                    {
                        T_421B9CDF.SetCameraDOFFocalLength(camera, dofFocalLength);
                    }
                    else if (propertyName.Equals("aperture"))
                    {
                        T_421B9CDF.SetCameraDOFAperture(camera, aperture);
                    }
                    else if (propertyName.Equals("kernelSize"))
                    {
                        T_421B9CDF.SetCameraDOFKernelSize(camera, kernelSize);
                    }
                    else if (propertyName.Equals("renderBeforeAlpha"))
                    {
                        T_421B9CDF.SetCameraDOFRenderBeforeAlpha(camera, renderBeforeAlpha);
                    }
                    else if (propertyName.Equals("colorCorrectionDebug"))
                    {
                        T_421B9CDF.SetCameraCCDebug(camera, colorCorrectionDebug);
                    }
                    else if (propertyName.Equals("colorCorrectionFalloffStart"))
                    {
                        T_421B9CDF.SetCameraCCFallofStart(camera, colorCorrectionFalloffStart);
                    }
                    else if (propertyName.Equals("colorCorrectionFalloffWidth"))
                    {
                        T_421B9CDF.SetCameraCCFallofWidth(camera, colorCorrectionFalloffWidth);
                    }
                    else if (propertyName.Equals("colorCorrectionWeight"))
                    {
                        T_421B9CDF.SetCameraCCFallofWeight(camera, colorCorrectionWeight);
                    }
                    else if (propertyName.Equals("useCustomVignette"))
                    {
                        // Switching the flag pushes all three vignette values, because their own
                        // branches are skipped while it is off.
                        T_421B9CDF.SetCameraVignetteAndChromaticAberrationValues(camera, useCustomVignette, vignetting, smoothness, chromaticAberration);
                    }
                    else if (propertyName.Equals("vignetting") && useCustomVignette)
                    {
                        T_421B9CDF.SetCameraVignetting(camera, vignetting);
                    }
                    else if (propertyName.Equals("smoothness") && useCustomVignette)
                    {
                        T_421B9CDF.SetCameraSmoothness(camera, smoothness);
                    }
                    else if (propertyName.Equals("chromaticAberration") && useCustomVignette)
                    {
                        T_421B9CDF.SetCameraChromaticAberration(camera, chromaticAberration);
                    }
                    else if (propertyName.Equals("useCustomGlobalFog"))
                    {
                        T_421B9CDF.SetCameraGlobalFogValues(camera, useCustomGlobalFog, globalFogColor, globalFogMinDistance, globalFogMaxDistance);
                    }
                    else if (propertyName.Equals("globalFogColor"))
                    {
                        T_421B9CDF.SetCameraGlobalFogColor(camera, globalFogColor, useCustomGlobalFog);
                    }
                    else if (propertyName.Equals("globalFogMinDistance"))
                    {
                        T_421B9CDF.SetCameraGlobalFogMinDistance(camera, globalFogMinDistance, useCustomGlobalFog);
                    }
                    else if (propertyName.Equals("globalFogMaxDistance"))
                    {
                        T_421B9CDF.SetCameraGlobalFogMaxDistance(camera, globalFogMaxDistance, useCustomGlobalFog);
                    }
                }
                // Runs for every property name in kMain mode, so any property change clears the
                // top-down orbit camera's m_cameraValuesDirty. The orbit object position is moved
                // only for the orbitPosition property.
                if (m_eCameraControl == eCameraControl.kMain)
                {
                    if (propertyName.Equals(c_orbitPositionPropertyName))
                    {
                        T_BE09BA06.s_instance.ApplyOrbitObjectPos(this.orbitPosition);
                    }

                    if (T_BE09BA06.s_instance is T_9D30EC99)
                    {
                        T_9D30EC99 topDownOrbitCam = T_BE09BA06.s_instance as T_9D30EC99;
                        topDownOrbitCam.m_cameraValuesDirty = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shake is recomputed first so the position and rotation written next include current
        /// offsets. UpdateShake returns early outside kMain, so a pip camera in kNone mode uses the
        /// offsets stored last. Unlike ApplyPropertyToCamera, these writes are not gated by active
        /// or debug flying. The fade at the end goes through ApplyPropertyToCamera, so the fade is
        /// gated.
        /// </summary>
        public void ApplyValues(Camera camera)
        {
            UpdateShake(T_14474339.GetTimeline(null).CurrentTime, false);
            T_421B9CDF.SetCameraPosition(camera, localPosition + m_lastGeneratedTotalCameraShakeOffsetPosition);
            T_421B9CDF.SetCameraRotation(camera, localRotation * m_lastGeneratedTotalCameraShakeOffsetRotationAsQuaternion);

            if (m_eCameraControl == eCameraControl.kMain)
            {
                T_BE09BA06.s_instance.ApplyOrbitObjectPos(this.orbitPosition);

                if (T_BE09BA06.s_instance is T_9D30EC99)
                {
                    T_9D30EC99 topDownOrbitCam = T_BE09BA06.s_instance as T_9D30EC99;
                    topDownOrbitCam.lockToTopDown = lockedToTopDown;
                    topDownOrbitCam.m_cameraValuesDirty = false;
                }
            }

            // Orthographic mode and orthographic size are written only here, together with the
            // view values.
            T_421B9CDF.SetCameraViewValues(camera, focalLength, clippingFar, clippingNear, orthographic, orthographicSize, 1280f);
            T_421B9CDF.SetCameraColorStrokesValues(camera, useColorStrokes, colorStroke0Position, colorStroke0Size, colorStroke0Color, 
                                                    colorStroke1Position, colorStroke1Size, colorStroke1Color);
            T_421B9CDF.SetCameraDOFValues(camera, useDepthOfField, dofVisualize, focalDistance, dofFocalLength, aperture, kernelSize, renderBeforeAlpha);
            T_421B9CDF.SetCameraCCValues(camera, colorCorrectionDebug, colorCorrectionFalloffStart, colorCorrectionFalloffWidth, colorCorrectionWeight);
            T_421B9CDF.SetCameraVignetteAndChromaticAberrationValues(camera, useCustomVignette, vignetting, smoothness, chromaticAberration);
            T_421B9CDF.SetCameraGlobalFogValues(camera, useCustomGlobalFog, globalFogColor, globalFogMinDistance, globalFogMaxDistance);
            UpdateFade(camera, T_14474339.GetTimeline(null).CurrentTime);
        }

        /// <summary>
        /// Writes only transform and orbit state, using the stored shake offsets without
        /// recomputing them. This is cheaper than ApplyValues when nothing else changed.
        /// </summary>
        public void ApplyPosRotValues(Camera camera)
        {
            T_421B9CDF.SetCameraPosition(camera, localPosition + m_lastGeneratedTotalCameraShakeOffsetPosition);
            T_421B9CDF.SetCameraRotation(camera, localRotation * m_lastGeneratedTotalCameraShakeOffsetRotationAsQuaternion);

            if (m_eCameraControl == eCameraControl.kMain)
            {
                T_BE09BA06.s_instance.ApplyOrbitObjectPos(this.orbitPosition);

                if (T_BE09BA06.s_instance is T_9D30EC99)
                {
                    T_9D30EC99 topDownOrbitCam = T_BE09BA06.s_instance as T_9D30EC99;
                    topDownOrbitCam.lockToTopDown = lockedToTopDown;
                    topDownOrbitCam.m_cameraValuesDirty = false;
                }
            }
        }

        /// <summary>
        /// Returns true when the transform already holds what a position and rotation write would
        /// produce, within 0.0001 per comparison. controlObject's transform is checked instead of
        /// the camera's when controlObject is given. A null camera returns false even if
        /// controlObject is set.
        /// </summary>
        public bool CheckControllableValuesMatch(Camera camera, GameObject controlObject)
        {
            if (camera == null)
            {
                return false;
            }

            Transform xform = camera.transform;
            if (controlObject != null)
            {
                xform = controlObject.transform;
            }

            if (!T_EBF8CB7E.Vector3Equal(xform.localPosition, localPosition + m_lastGeneratedTotalCameraShakeOffsetPosition, 0.0001f))
                return false;
            if (!T_EBF8CB7E.QuaternionEqual(xform.localRotation, localRotation * m_lastGeneratedTotalCameraShakeOffsetRotationAsQuaternion, 0.0001f))
                return false;

            return true;
        }

        /// <summary>
        /// The override flag is cleared after the fade is evaluated. An override transition set
        /// before this call therefore counts toward exactly one fade evaluation.
        /// </summary>
        public override void TimeChanged(T_156BDACC.TimelineInfo timelineInfo)
        {
            base.TimeChanged(timelineInfo);
            if (GetControlMode == eCameraControl.kMain)
            {
                UpdateFade(T_34182F31.main, timelineInfo.CurrentTime);
            }
            m_usedCameraTransOverrideThisFrame = false;
		}

		/// <summary>
		/// The color comes only from the first active transition, with each channel divided by 255;
		/// a channel of 255 becomes 1. The value is the mean of all active fade values. For
		/// example, transitions with 0.2 and 0.6 give fadeValue 0.4. With no transitions, fade goes
		/// back to 0 and black. The result also goes to m_dawnUI when that exists.
		/// </summary>
		private void UpdateFade(Camera camera, float time)
		{
			List<T_54CA09FB> transitions = GetActiveTransitions(time);
            if (transitions != null && transitions.Count > 0)
            {
                fadeColor = new Color(transitions[0].fadeColor.r / 255f, transitions[0].fadeColor.g / 255f, transitions[0].fadeColor.b / 255f, transitions[0].fadeColor.a / 255f);
                fadeValue = 0f;
                for (int i = 0; i < transitions.Count; i++)
                {
                    fadeValue += transitions[i].fadeValue;
                }
                fadeValue /= transitions.Count;
                ApplyPropertyToCamera(camera, "fadeValue");
            }
            else
			{
                fadeValue = 0f;
                fadeColor = Color.black;
                ApplyPropertyToCamera(camera, "fadeValue");
			}

            if (T_A6E913D1.Instance.m_dawnUI != null)
            {
                T_A6E913D1.Instance.m_dawnUI.UpdateFade(fadeValue, fadeColor);
            }
        }

        /// <summary>
        /// Appended to the active transitions for one fade evaluation whenever
        /// m_usedCameraTransOverrideThisFrame is true.
        /// </summary>
        public T_54CA09FB m_camTransOverride = new T_54CA09FB();

        /// <summary>
        /// GetActiveTransitions returns this same list on every call, so a caller must not keep it
        /// across calls.
        /// </summary>
        private List<T_54CA09FB> m_usedCameraTransitionsCache = new List<T_54CA09FB>();
        /// <summary>
        /// While true, ApplyPropertyToCamera skips its per-property camera writes.
        /// </summary>
        public bool m_updatingFromCamNav = false;
        public bool m_usedCameraTransOverrideThisFrame = false;
		/// <summary>
		/// Collects T_54CA09FB events that are enabled and for which _1A93291DB(time) returns true,
		/// then adds the override when flagged. Returns null only when timelineEvents is null and
		/// no override is flagged. Otherwise it returns a list that may be empty.
		/// </summary>
		private List<T_54CA09FB> GetActiveTransitions(float time)
		{
            m_usedCameraTransitionsCache.Clear();

            if (timelineEvents != null)
            {
                for (int i = 0; i < timelineEvents.Count; i++)
                {
                    T_54CA09FB transition = timelineEvents[i] as T_54CA09FB;
                    if (transition != null && transition._1A93291DB(time) && transition.enabled)
                    {
                        m_usedCameraTransitionsCache.Add(transition);
                    }
                }

                if (m_usedCameraTransOverrideThisFrame)
				{
                    m_usedCameraTransitionsCache.Add(m_camTransOverride);
                }

                return m_usedCameraTransitionsCache;
            }
            if (m_usedCameraTransOverrideThisFrame)
            {
                m_usedCameraTransitionsCache.Add(m_camTransOverride);
                return m_usedCameraTransitionsCache;
            }

            return null;
		}

		/// <summary>
		/// Shake is applied to the main camera only while active, and not in free roam or
		/// customization mode. Position and rotation are rewritten so that each time step shows the
		/// new offsets.
		/// </summary>
		public override void PostTimeChange(T_156BDACC.TimelineInfo timelineInfo)
		{
			base.PostTimeChange(timelineInfo);
			if (active && T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameModeManager.CurrentMode != eGameMode.kFreeRoam && T_A6E913D1.Instance.m_gameModeManager.CurrentMode != eGameMode.kCustomization)
			{
				UpdateShake(timelineInfo.CurrentTime, false);

                if (m_eCameraControl == eCameraControl.kMain)
                {
                    T_421B9CDF.SetCameraPosition(T_34182F31.main, localPosition + m_lastGeneratedTotalCameraShakeOffsetPosition);
                    T_421B9CDF.SetCameraRotation(T_34182F31.main, localRotation * m_lastGeneratedTotalCameraShakeOffsetRotationAsQuaternion);
                }
			}
		}

		/// <summary>
		/// Same order as PostCreate: _1DF89EC9C first, base second, and handlers registered last.
		/// </summary>
		public override void PostLoadLate()
		{
			_1DF89EC9C();
			base.PostLoadLate();
			RegisterEventHandlers();
		}

		public override void PostCreate()
		{
			_1DF89EC9C();
			base.PostCreate();
			RegisterEventHandlers();
		}

		/// <summary>
		/// Links each of the three event types to its handler through _14E35554A. The transition
		/// handler is empty, so fade comes from the GetActiveTransitions scan and not from this
		/// event.
		/// </summary>
		private void RegisterEventHandlers()
		{
			_14E35554A(typeof(T_2AFDDAA6), OnTransitionEvent);
			_14E35554A(typeof(T_572354F6), OnCameraShakeEvent);
			_14E35554A(typeof(T_6EDAA2CA), OnCameraOffsetShakeEvent);
		}

		private void OnTransitionEvent(BRAROTOR.TimelineEvent timelineEvent, T_156BDACC.TimelineInfo timelineInfo)
		{
		}

        /// <summary>
        /// Routing matches ApplyPropertyToCameras, but each target also requires the instance to be
        /// active.
        /// </summary>
        public void SetLookAt(Vector3 target)
        {
            if (GetControlMode == eCameraControl.kMain && active)
            {
                T_421B9CDF.SetCameraLookAt(T_34182F31.main, target);
            }
            if (T_EBF865AC.s_instance.camMgr.pipCameraInstance == this && active)
            {
                T_421B9CDF.SetCameraLookAt(T_EBF865AC.s_instance.camMgr.pipCamera, target);
            }
        }

        public override void Selected()
        {
            base.Selected();
        }

        public override void Unselected()
        {
            base.Unselected();
        }

        /// <summary>
        /// Does nothing when the mode is unchanged. Entering kMain writes every value onto the main
        /// camera. Leaving kMain restores nothing on the main camera.
        /// </summary>
        public void SetControlMode(eCameraControl mode)
        {
            if (m_eCameraControl == mode)
            {
                return;
            }
            m_eCameraControl = mode;
            if (GetControlMode == eCameraControl.kMain && active)
            {
                ApplyValues(T_34182F31.main);
            }

            if (T_EBF865AC.s_instance.camMgr.pipCameraInstance == this && active)
            {
                ApplyValues(T_EBF865AC.s_instance.camMgr.pipCamera);
            }
        }

        /// <summary>
        /// Reads m_pipCamera directly from T_EBF865AC.s_instance instead of camMgr.pipCamera. It
        /// does not make this instance camMgr.pipCameraInstance, so later property changes reach
        /// the pip camera only if that is set elsewhere.
        /// </summary>
        public void SetAsPIPCamera()
        {
            Camera pipCam = T_EBF865AC.s_instance.m_pipCamera;
            
            if(pipCam != null)
            {
                ApplyValues(pipCam);
            }            
        }

        public void UpdateLookAt(float time)
        {
        }

        /// <summary>
        /// Registers the event by uniqueId and stamps the current time. An UpdateShake at that same
        /// time then blends it without regathering, which would otherwise clear the dictionary
        /// first.
        /// </summary>
        private void OnCameraShakeEvent(BRAROTOR.TimelineEvent timelineEvent, T_156BDACC.TimelineInfo timelineInfo)
        {
            T_572354F6 shakeEvent = timelineEvent as T_572354F6;
            if (shakeEvent == null)
            {
                return;
            }
            if (m_allCameraShakeEventsToUse == null)
                m_allCameraShakeEventsToUse = new Dictionary<string, BRAROTOR.TimelineEvent>();

            m_allCameraShakeEventsToUse[shakeEvent.uniqueId] = shakeEvent as BRAROTOR.TimelineEvent;
            m_atTimelineTimeTheEventsToUseWereGathered = timelineInfo.CurrentTime;
        }

        private void OnCameraOffsetShakeEvent(BRAROTOR.TimelineEvent timelineEvent, T_156BDACC.TimelineInfo timelineInfo)
        {
            T_6EDAA2CA shakeEvent = timelineEvent as T_6EDAA2CA;
            if (shakeEvent == null)
            {
                return;
            }

            if (m_allCameraShakeEventsToUse == null)
                m_allCameraShakeEventsToUse = new Dictionary<string, BRAROTOR.TimelineEvent>();

            m_allCameraShakeEventsToUse[shakeEvent.uniqueId] = shakeEvent as BRAROTOR.TimelineEvent;
            m_atTimelineTimeTheEventsToUseWereGathered = timelineInfo.CurrentTime;
        }

        /// <summary>
        /// Clears the collected events and rebuilds them from the default timeline, the continuous
        /// timeline when there is one, and every used timeline. A timeline without an
        /// OwningSequence uses this object's own timelineEvents; the others use the list for their
        /// sequence. The range test uses each timeline's own CurrentTime, not the time argument.
        /// The time argument only stamps the collection.
        /// </summary>
        private void GatherShakeEvents(float time)
        {
            m_atTimelineTimeTheEventsToUseWereGathered = time;

            if (m_allCameraShakeEventsToUse == null)
                m_allCameraShakeEventsToUse = new Dictionary<string, BRAROTOR.TimelineEvent>();
            m_allCameraShakeEventsToUse.Clear();

            //Gather our timlines
            m_allTimelinesToCheck.Clear();
            m_allTimelinesToCheck.Add(T_14474339.GetTimeline(null));
            if (T_14474339.continuousTimeline != null)
            {
                m_allTimelinesToCheck.Add(T_14474339.continuousTimeline);
            }
            m_allTimelinesToCheck.AddRange(T_14474339.UsedTimelines);

            foreach (T_156BDACC timeline in m_allTimelinesToCheck)
            {
                if (timeline == null)
                    continue;

                List<BRAROTOR.TimelineEvent> events = timeline.OwningSequence == null ? timelineEvents : GetTimelineEventsForMode(timeline.OwningSequence);
                if (events != null && events.Count > 0)
                {
                    foreach (BRAROTOR.TimelineEvent timelineEvent in events)
					{
                        BRAROTOR.T_7EEB648C rangedEvent = timelineEvent as BRAROTOR.T_7EEB648C;
                        if (rangedEvent != null && rangedEvent.enabled && rangedEvent._1A93291DB(timeline.CurrentTime) &&
                            (timelineEvent is T_572354F6 || timelineEvent is T_6EDAA2CA))
					    {
                            // Indexing by uniqueId replaces instead of duplicating when the same
                            // event appears on several timelines.
                            m_allCameraShakeEventsToUse[timelineEvent.uniqueId] = timelineEvent;                            
					    }
				    }
			    }
			}
        }

        /// <summary>
        /// Returns early for a cached time unless force is set, outside kMain, or when
        /// timelineEvents is null. In those cases the stored offsets stay unchanged. Otherwise
        /// offsets are weighted by crossFade and summed, and scaled down only when the weights add
        /// up to more than 1. For example, shakes (2,0,0) at crossFade 1 and (0,4,0) at 0.5 sum to
        /// (2,2,0); the total of 1.5 scales this to about (1.33,1.33,0). A single shake at 0.5
        /// keeps half its offset. With no events, the offsets become zero and identity.
        /// </summary>
        public void UpdateShake(float time, bool force = false)
        {
            //Check to see if we can just use the old value
            if (m_cachedTotalCameraShakeTime == time && !force)
            {
                return;
            }

            if (GetControlMode != eCameraControl.kMain)
            {
                return;
            }

            if (timelineEvents == null)
            {
                return;
            }

            if (m_allCameraShakeEventsToUse == null)
                m_allCameraShakeEventsToUse = new Dictionary<string, BRAROTOR.TimelineEvent>();

            Vector3 resultingTotalCameraTransOffset = Vector3.zero;
            Vector3 resultingTotalCameraRotationOffset = Vector3.zero;
            float totalCrossFade = 0.0f;

            //Build up the permutation of all active shake events, skipping any events that have already been evaluated for this frame
            if (m_atTimelineTimeTheEventsToUseWereGathered != time)
            {
                GatherShakeEvents(time);
            }

			foreach (BRAROTOR.TimelineEvent event_camShake in m_allCameraShakeEventsToUse.Values)
            {
                if (event_camShake is T_572354F6)
                {
                    T_572354F6 event_camShake_ = event_camShake as T_572354F6;
                    // New offsets are generated once per event on each computation, and the
                    // event's currentShake is read right after.
                    event_camShake_.GenerateShakeOffsets();
                    resultingTotalCameraTransOffset += event_camShake_.currentShake * event_camShake_.crossFade;
                    totalCrossFade += event_camShake_.crossFade;
                }
                else if (event_camShake is T_6EDAA2CA)
                {
                    T_6EDAA2CA event_camShake_ = event_camShake as T_6EDAA2CA;
                    event_camShake_.GenerateShakeOffsets();
                    resultingTotalCameraTransOffset += event_camShake_.m_positionOffset * event_camShake_.crossFade;
                    resultingTotalCameraRotationOffset += event_camShake_.m_rotationOffset * event_camShake_.crossFade;
                    totalCrossFade += event_camShake_.crossFade;
                }
            }

            //Clean up anything that should be, and store off our data
            if (totalCrossFade > 1.0f)
            {
                resultingTotalCameraTransOffset *= (1 / totalCrossFade);
                resultingTotalCameraRotationOffset *= (1 / totalCrossFade);
            }

            m_lastGeneratedTotalCameraShakeOffsetPosition = resultingTotalCameraTransOffset;
            // The rotation offsets are summed as Euler angles and converted to a quaternion only
            // once, after blending.
            m_lastGeneratedTotalCameraShakeOffsetRotationAsQuaternion = Quaternion.Euler(resultingTotalCameraRotationOffset);

            // Resetting the collection time and clearing the dictionary forces the next
            // computation at a new time to gather events fresh.
            m_cachedTotalCameraShakeTime = time;
            m_atTimelineTimeTheEventsToUseWereGathered = -1;
            m_allCameraShakeEventsToUse.Clear();
        }

        /// <summary>
        /// Empties the three reusable collections after base unloading.
        /// </summary>
        public override void Unload()
        {
            base.Unload();

            m_usedCameraTransitionsCache.Clear();
            m_allCameraShakeEventsToUse.Clear();
            m_allTimelinesToCheck.Clear();
        }
	}

    /// <summary>
    /// Only stores orbit object visibility and movement, zoom, rotation and orbit speed settings,
    /// with no behavior of its own.
    /// </summary>
    public class T_79119908 : BRAROTOR.T_4B84CB26
    {
        public bool showOrbitObject
        {
            set;
            get;
        }

        public float zoomSpeed
        {
            get;
            set;
        }

        public float moveSpeed
        {
            get;
            set;
        }

        public float rotateSpeed
        {
            get;
            set;
        }
        
        public float orbitSpeed
        {
            get;
            set;
        }

        public float slowMoveMod
        {
            get;
            set;
        }

        public float planarMod
        {
            get;
            set;
        }

        public float distSensitivityScalar
        {
            get;
            set;
        }
    }
}
