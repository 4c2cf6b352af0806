/*
 * Runs a camera image effect that randomly offsets the picture in a repeating cycle: undistorted,
 * distorting, distorted, returning. While it runs, it also animates the bloom of a sibling
 * PostProcessingBehaviour. StartEffect pauses all sounds, plays one sound, saves the bloom
 * settings once and enables the component. StopEffect stops that sound, unpauses the others and
 * begins a half-second fade-out, after which Update disables the component and OnDisable restores
 * bloom. Each frame, Update counts down timers and moves the distortion ratio, NextDistort picks
 * random durations and targets for the next state, and OnRenderImage uploads the resulting vectors
 * to the material.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;


namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class DistortEffect : PostEffectsBase
    {
        /// <summary>
        /// Controls _StartStopRatio: it rises to 1 while starting, holds at 1 while active, and
        /// falls to 0 while stopping.
        /// </summary>
        enum StartStopState
        {
            kStarting,
            kSActive,
            kStopping,
        }

        /// <summary>
        /// NextDistort steps through these in the cycle undistorted, distorting, distorted,
        /// returning, then back.
        /// </summary>
        enum State
        {
            kUndistorted,
            kDistorting,
            kReturning,
            kDistorted,
        }

        /// <summary>
        /// Static, so all instances share one token and ID, and StopEffect on any instance targets
        /// the sound started by the most recent StartEffect.
        /// </summary>
        public static AtomStaticSoundControl.PlayBackToken s_MajorChoicetoken;
        public static uint s_MajorChoiceTokenID;
        AtomStaticSoundControl.CriPlayParams m_CriPlayParams;

        private UnityEngine.PostProcessing.PostProcessingBehaviour _PostProcessingBehaviour;
        private State _DistortState;
        /// <summary>
        /// The current distortion amount, copied into _DistortVector.z each frame; it climbs toward
        /// the chosen peak while distorting and falls to 0 while returning.
        /// </summary>
        private float _DistortRatio;
        private float _DistortVelocity;
        private float _CurrentPercentageDistortion;
        private float _StartStopRatio = 0.0f;

        // statics
        private const float _kStartStopTime = 0.5f;

        /// <summary>
        /// x and y hold the random offset chosen on entering distorting; z holds the current ratio.
        /// </summary>
        private Vector4 _DistortVector;
        private Vector3 _ColorDistort;
        /// <summary>
        /// Seconds left in the current state; reaching 0 triggers NextDistort.
        /// </summary>
        private float _DistortTime;

        // saved settings
        bool _HadRamp;
        float _OriginalIntensity;
        float _threshold = 0.0f;
        StartStopState _StartStopState = StartStopState.kStarting;

        public Shader m_shader = null;

        Material m_material;
        /// <summary>
        /// Keeps StartEffect from saving bloom a second time while running, which would replace the
        /// originals with animated values; OnDisable clears it.
        /// </summary>
        bool _SettingsSaved = false;

        // variables for per-frame setting
        [Tooltip("x=dist,y=fade")]
        public Vector2
            m_minDistort = new Vector2(0.05f, 0.7f);

        /// <summary>
        /// m_minDistort and m_maxDistort bound two random picks: x gives the offset length and y
        /// the peak ratio.
        /// </summary>
        public Vector2
            m_maxDistort = new Vector2(0.1f, 1.0f);

        /// <summary>
        /// Used as the lower bound of each random color factor in [value, 1]; the default of 0
        /// gives factors anywhere in [0, 1].
        /// </summary>
        public Vector3
            m_maxColorDistort = (Vector3)new Vector4(0.0f, 0.0f, 0.0f);

        /// <summary>
        /// This and the next two hold (min, max) durations in seconds for the distorted,
        /// undistorted and transition states.
        /// </summary>
        public Vector2
            m_distortedTime = new Vector2(0.4f, 2.0f);

        public Vector2
            m_undistortedTime = new Vector2(0.1f, 1.0f);

        public Vector2
            m_transitionTime = new Vector2(0.2f, 0.5f);

        public Vector2
            m_bloomIntesityRange = new Vector2(0.5f, 4.0f);

        public Vector2
            m_bloomThresholdRange = new Vector2(0.2f, 1.0f);

        /// <summary>
        /// Angular speeds of the sine waves driving bloom intensity (x) and threshold (y).
        /// </summary>
        public Vector2
            m_bloomSpeed = new Vector2(4.0f, 1.0f);


        /// <summary>
        /// w is overwritten on every render with _StartStopRatio.
        /// </summary>
        [Tooltip("Freq,Amp,Speed,Internal")]
        public Vector4
            m_wiggle = (Vector3)new Vector4(4.0f, 0.01f, 0.2f);


        public void SetSrcTexture(RenderTexture srcTex)
        {
        }

        public override bool CheckResources()
        {
            CheckSupport(true);

            m_material = CheckShaderAndCreateMaterial(m_shader, m_material);

            if (!isSupported)
            {
                ReportAutoDisable();
            }

            return isSupported;
        }

        void Update()
        {
            // where in the start-stop we are?
            if (_StartStopState == StartStopState.kStarting)
            {
                // At 60 frames per second each step is about 0.033, so the ratio reaches 1 after
                // about 30 frames, or 0.5 s.
                _StartStopRatio += Time.deltaTime / _kStartStopTime;
                if (_StartStopRatio >= 1.0f)
                {
                    _StartStopRatio = 1.0f;
                    _StartStopState = StartStopState.kSActive;
                }
            }
            else if (_StartStopState == StartStopState.kStopping)
            {
                _StartStopRatio -= Time.deltaTime / _kStartStopTime;
                if (_StartStopRatio <= 0.0f)
                {
                    _StartStopRatio = 0.0f;
                    // Disabling runs OnDisable, which restores bloom; the return skips the rest of
                    // this frame.
                    enabled = false;
                    return;
                }
            }



            _DistortTime -= Time.deltaTime;

            // When the timer expires, NextDistort changes state and this frame's ratio update is
            // skipped.
            if (_DistortTime <= 0.0f)
            {
                NextDistort();
                return;
            }

            switch (_DistortState)
            {
                case State.kUndistorted:
                case State.kDistorted:
                    break;
                // Velocity is negative here; if the ratio reaches 0 before the timer does, the
                // cycle advances early.
                case State.kReturning:
                    _DistortRatio += _DistortVelocity * Time.deltaTime;
                    if (_DistortRatio <= 0.0f)
                    {
                        _DistortRatio = 0.0f;
                        NextDistort();
                    }
                    break;
                case State.kDistorting:
                    // No clamp is applied here; when the timer ends, NextDistort snaps the ratio
                    // to the exact peak.
                    _DistortRatio += _DistortVelocity * Time.deltaTime;
                    break;
                default:
                    break;
            }

            _DistortVector.z = _DistortRatio;

            if (_PostProcessingBehaviour != null)
            {
                var oldSettings = _PostProcessingBehaviour.profile.bloom.settings;
                // The sine is mapped to 0..1, so intensity swings between 0.5 and 4 by default,
                // with a period of 2π/4, about 1.57 s.
                float amount = Mathf.Sin(Time.time * m_bloomSpeed.x) * 0.5f + 0.5f;
                oldSettings.bloom.intensity = Mathf.Lerp(m_bloomIntesityRange.x, m_bloomIntesityRange.y, amount);

                float amount2 = Mathf.Sin(Time.time * m_bloomSpeed.y) * 0.5f + 0.5f;
                oldSettings.bloom.threshold = Mathf.Lerp(m_bloomThresholdRange.x, m_bloomThresholdRange.y, amount2);

                _PostProcessingBehaviour.profile.bloom.settings = oldSettings;
            }
        }

        void NextDistort()
        {

            switch (_DistortState)
            {
                case State.kUndistorted:
                    _DistortState = State.kDistorting;
                    _DistortTime = UnityEngine.Random.Range(m_transitionTime.x, m_transitionTime.y);
                    // The peak ratio falls in [0.7, 1.0] by default. The offset is a point inside
                    // the unit circle scaled by a length in [0.05, 0.1], so it can be shorter than
                    // that length.
                    _CurrentPercentageDistortion = UnityEngine.Random.Range(m_minDistort.y, m_maxDistort.y);
                    Vector2 distortDirection = UnityEngine.Random.insideUnitCircle * UnityEngine.Random.Range(m_minDistort.x, m_maxDistort.x);
                    _DistortVector.x = distortDirection.x;
                    _DistortVector.y = distortDirection.y;

                    _ColorDistort.x = UnityEngine.Random.Range(m_maxColorDistort.x, 1.0f);
                    _ColorDistort.y = UnityEngine.Random.Range(m_maxColorDistort.y, 1.0f);
                    _ColorDistort.z = UnityEngine.Random.Range(m_maxColorDistort.z, 1.0f);

                    // The ratio reaches the peak as the timer runs out; for example, 0.8 over 0.4
                    // s gives 2 per second.
                    _DistortVelocity = _CurrentPercentageDistortion / _DistortTime;
                    break;
                case State.kDistorting:
                    _DistortState = State.kDistorted;
                    _DistortTime = UnityEngine.Random.Range(m_distortedTime.x, m_distortedTime.y);

                    // This snaps to the exact peak, removing any error from the frame-by-frame
                    // steps.
                    _DistortVector.z = _CurrentPercentageDistortion;
                    _DistortRatio = _CurrentPercentageDistortion;

                    break;
                case State.kDistorted:
                    _DistortState = State.kReturning;
                    _DistortTime = UnityEngine.Random.Range(m_transitionTime.x, m_transitionTime.y);
                    _CurrentPercentageDistortion = 0.0f;
                    // The ratio falls from its current value to 0 over the new duration; for
                    // example, 0.8 over 0.25 s gives -3.2 per second.
                    _DistortVelocity = -_DistortVector.z / _DistortTime;
                    break;
                case State.kReturning:
                    _DistortState = State.kUndistorted;
                    _DistortTime = UnityEngine.Random.Range(m_undistortedTime.x, m_undistortedTime.y);

                    // _CurrentPercentageDistortion was set to 0 on entering returning, so this
                    // snaps the ratio to 0.
                    _DistortVector.z = _CurrentPercentageDistortion;
                    _DistortRatio = _CurrentPercentageDistortion;
                    break;
                default:
                    break;
            }
        }

        public void StopEffect()
        {
            // The voice is stopped only when both the token and the voice exist, while the unpause
            // runs either way.
            if (s_MajorChoicetoken != null)
            {
                if (s_MajorChoicetoken.GetVoice(s_MajorChoiceTokenID) != null)
                {
                    s_MajorChoicetoken.GetVoice(s_MajorChoiceTokenID).Stop(s_MajorChoiceTokenID, -1.0f);
                }
            }
            AtomStaticSoundControl.Singleton.UnpauseAllSounds();

            // The component stays enabled until Update brings the ratio to 0.
            _StartStopState = StartStopState.kStopping;
        }

        public void StartEffect(AtomStaticSoundControl.CriPlayParams me)
        {
            m_CriPlayParams = me;

            if (AtomStaticSoundControl.Singleton != null)
            {
                AtomStaticSoundControl.Singleton.PauseAllSounds(false, false);
                // The returned ID is kept in the static field so that StopEffect can find the
                // voice.
                s_MajorChoiceTokenID = AtomStaticSoundControl.Singleton.PlaySound(m_CriPlayParams, ref s_MajorChoicetoken, s_MajorChoiceTokenID, 0L, -1.0f, false);
            }

            // Only the first call after enabling sets up state. A repeated call while enabled only
            // replays the sound and leaves the timers and start/stop state as they are.
            if (_SettingsSaved == false)
            {
                _SettingsSaved = true;
                _DistortTime = UnityEngine.Random.Range(m_undistortedTime.x, m_undistortedTime.y);

                _DistortRatio = 0.0f;


                if (_PostProcessingBehaviour != null)
                {
                    var settings = _PostProcessingBehaviour.profile.bloom.settings;

                    _HadRamp = _PostProcessingBehaviour.profile.bloom.enabled;
                    _OriginalIntensity = settings.bloom.intensity;
                    _threshold = settings.bloom.threshold;

                    _PostProcessingBehaviour.profile.bloom.settings = settings;

                    // Bloom is forced on for the effect; the saved flag is restored in OnDisable.
                    _PostProcessingBehaviour.profile.bloom.enabled = true;
                }

               

                _StartStopState = StartStopState.kStarting;
                _StartStopRatio = 0.0f;
                enabled = true;
            }
        }

        void Awake()
        {
            // Cached once; without this component all bloom steps are skipped.
            _PostProcessingBehaviour = GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
        }

        void OnEnable()
        {
        }

        /// <summary>
        /// Restores the bloom values saved by StartEffect and allows the next StartEffect to save
        /// again.
        /// </summary>
        void OnDisable()
        {
            if (_PostProcessingBehaviour != null)
            {
                var oldSettings = _PostProcessingBehaviour.profile.bloom.settings;
                oldSettings.bloom.intensity = _OriginalIntensity;
                oldSettings.bloom.threshold = _threshold;
                _PostProcessingBehaviour.profile.bloom.settings = oldSettings;

                _PostProcessingBehaviour.profile.bloom.enabled = _HadRamp;
            }

            _SettingsSaved = false;
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            if (CheckResources() == false)
            {
                Graphics.Blit(source, destination);
                return;
            }

            m_wiggle.w = _StartStopRatio;

            m_material.SetVector("_DistortVector", _DistortVector);
            // The cast adds w = 0.
            m_material.SetVector("_ColorDistort", (Vector4)_ColorDistort);
            m_material.SetVector("_Wiggle", m_wiggle);
            Graphics.Blit(source, destination, m_material);
        }
    }
}
