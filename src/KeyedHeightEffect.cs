/*
 * Animates a ribbon effect and a second emissive material from an integer keyed state, which can
 * be set through keyedState or by animation events that call Blaze. Start builds a 20-slot ring of
 * ribbon positions and caches both materials. If m_blazeTimes has entries, Start also adds Blaze
 * events to every clip of the Animation component. Update turns the keyed state into ribbon fade
 * in or out and a drag blend that brightens the emissive material. It hides the ribbon while the
 * object moves fast and feeds time, fade, the camera's right vector, the movement vector and
 * flipbook frames to the ribbon shader. findOffsetFromFrame turns a flipbook frame index into a
 * texture offset.
 */
using UnityEngine;

public class KeyedHeightEffect : MonoBehaviour
{
    private enum KeyedState
    {
        kDoNothing,
        kStartDrag,
        kStopDrag
    }

    private enum DragState
    {
        kStopped,
        kPlaying
    }

    private enum RibbonState
    {
        kStopped,
        kPlaying,
        kFading
    }

    /// <summary>
    /// Update casts this int to KeyedState, so 0, 1 and 2 select the states, and any other value
    /// matches no branch and changes nothing.
    /// </summary>
    public int m_keyedState = (int)KeyedState.kDoNothing;

    private float m_animFrame;

    public float m_speed;

    public float m_maxHeight;

    public float m_width = 2f;

    public float m_amplitude = 2f;

    public Renderer m_ribbonRenderer;

    public Renderer m_cigRenderer;

    public ParticleSystem m_syncedEmitter;

    public ParticleSystem m_movingTipEmitter;

    public int m_framesWide;

    public int m_framesHigh;

    public float m_animSpeed;

    public float m_speedToDisable = 0.75f;

    private int m_totalFrames;

    private Transform m_ribbonTransform;

    public float[] m_blazeTimes;

    private float m_blazeTimer;

    private Transform m_emitterTransform;

    private Vector3 m_emitterStartPosition;

    private Material m_ribbonMaterial;

    private Material m_cigMaterial;

    private float m_time;

    private Vector4 m_params;

    private float m_fade;

    private float m_randomSeed;

    /// <summary>
    /// Eases toward 0 while the ribbon moves faster than m_speedToDisable and back toward 1 when it
    /// is slower. It multiplies the ribbon fade sent to the shader.
    /// </summary>
    private float m_moveFade = 1f;

    /// <summary>
    /// Kept in 0..1. It rises while the drag is playing and falls when it is stopped, at
    /// 1/kDragBlendTime per second.
    /// </summary>
    private float m_dragBlend;

    private Vector4 m_emissionColor;

    private const float kFadeInTime = 2.25f;

    private const float kFadeOutTime = 0.25f;

    private const float kDragBlendTime = 0.5f;

    private const float kMinEmission = 0.5f;

    private const float kMaxEmission = 1.8f;

    private Vector3 m_lastPosition;

    /// <summary>
    /// Ring buffer sampled every second frame. The slot after m_ribbonIndex holds the oldest
    /// sample.
    /// </summary>
    private Vector3[] m_ribbonPositions;

    private const int kNumRibbonPositions = 20;

    private int m_frameCount;

    private int m_ribbonIndex;

    private RibbonState m_ribbonState = RibbonState.kStopped;

    private DragState m_dragState = DragState.kStopped;

    private bool m_emitting;

    public int keyedState
    {
        get
        {
            return m_keyedState;
        }
        set
        {
            m_keyedState = value;
        }
    }

    public float maxHeight
    {
        get
        {
            return m_maxHeight;
        }
        set
        {
            m_maxHeight = value;
        }
    }

    private void Start()
    {
        m_ribbonPositions = new Vector3[kNumRibbonPositions];

        m_randomSeed = Random.Range(0.2f, 3.1f);

        m_totalFrames = m_framesHigh * m_framesWide;

        // The int overload of Random.Range excludes its maximum, so the flipbook starts on a frame
        // from 0 to m_totalFrames - 1.
        m_animFrame = Random.Range(0, m_totalFrames);

        if (m_syncedEmitter != null)
        {
            m_emitterTransform = m_syncedEmitter.transform;
            m_emitterStartPosition = m_emitterTransform.localPosition;
        }

        // Event i sends 1 + (i % 2): even indices send 1 (kStartDrag) and odd indices send 2
        // (kStopDrag). For example, times {1.0, 3.5} give Blaze(1) at 1 s and Blaze(2) at 3.5 s on
        // every clip.
        if (m_blazeTimes.Length > 0)
        {
            Animation anim = GetComponent<Animation>();
            foreach (AnimationState clip in anim)
            {
                for (int i = 0; i < m_blazeTimes.Length; i++)
                {
                    AnimationEvent evt = new AnimationEvent();
                    evt.intParameter = 1 + (i % 2);
                    evt.functionName = "Blaze";
                    evt.time = m_blazeTimes[i];

                    anim[clip.name].clip.AddEvent(evt);
                }
            }
        }

        // Ribbon positions come from the ribbon renderer's transform, or from this object's
        // transform if there is no renderer.
        if (m_ribbonRenderer != null)
        {
            m_ribbonTransform = m_ribbonRenderer.transform;
        }
        else
        {
            m_ribbonTransform = transform;
        }

        ResetRibbons();

        for (int r = 0; r < kNumRibbonPositions; r++)
        {
            m_ribbonPositions[r] = m_ribbonTransform.position;
        }

        if (m_ribbonRenderer != null)
        {
            m_ribbonMaterial = m_ribbonRenderer.material;
        }

        if (m_cigRenderer != null)
        {
            m_cigMaterial = m_cigRenderer.material;
        }

        m_fade = 1f;
    }

    public void Blaze(int state)
    {
        keyedState = state;
    }

    private void ResetRibbons()
    {
        for (int r = 0; r < kNumRibbonPositions; r++)
        {
            m_ribbonPositions[r] = m_ribbonTransform.position;
        }
    }

    private void Update()
    {
        KeyedState state = ((KeyedState)m_keyedState);

        // kStopDrag restarts the ribbon from zero fade and stops the drag, unless the ribbon is
        // already playing. kStartDrag on a playing ribbon starts its fade-out and the drag. The
        // ribbon-state checks keep a held keyed state from triggering again each frame.
        if (state == KeyedState.kStopDrag && m_ribbonState != RibbonState.kPlaying)
        {
            m_ribbonState = RibbonState.kPlaying;
            m_dragState = DragState.kStopped;
            m_time = 0f;
            m_fade = 0f;
            m_ribbonRenderer.enabled = true;
        }
        else if (state == KeyedState.kStartDrag && m_ribbonState == RibbonState.kPlaying)
        {
            m_ribbonState = RibbonState.kFading;
            m_dragState = DragState.kPlaying;
        }

        if (m_dragState == DragState.kStopped)
        {
            // With kDragBlendTime at 0.5, a full blend from 0 to 1 or from 1 to 0 takes half a
            // second.
            m_dragBlend -= (Time.deltaTime / kDragBlendTime);

            if (m_dragBlend < 0f)
            {
                m_dragBlend = 0f;
            }
        }
        else
        {
            m_dragBlend += (Time.deltaTime / kDragBlendTime);

            if (m_dragBlend > 1f)
            {
                m_dragBlend = 1f;
            }
        }

        // Emission runs from 0.5 with no drag to 1.8 at full drag. For example, m_dragBlend 0.5
        // gives 1.15 in all four channels.
        float power = Mathf.Lerp(kMinEmission, kMaxEmission, m_dragBlend);
        m_emissionColor.x = power;
        m_emissionColor.y = power;
        m_emissionColor.z = power;
        m_emissionColor.w = power;

        Vector3 right = T_34182F31.main.transform.right;
        
        m_time += Time.deltaTime * m_speed;

        if (m_ribbonState == RibbonState.kPlaying)
        {
            // Fade-in takes 2.25 s and fade-out 0.25 s. When fade-out reaches 0 the ribbon becomes
            // stopped and its renderer is hidden.
            m_fade += Time.deltaTime / kFadeInTime;

            if (m_fade > 1f)
            {
                m_fade = 1f;
            }
        }
        else if (m_ribbonState == RibbonState.kFading)
        {
            m_fade -= Time.deltaTime / kFadeOutTime;

            if (m_fade < 0f)
            {
                m_fade = 0f;
                m_ribbonState = RibbonState.kStopped;
                m_ribbonRenderer.enabled = false;
            }
        }

        if (m_ribbonRenderer != null)
        {
            m_ribbonRenderer.transform.rotation = Quaternion.identity;
        }

        float destVelocity = 1f;

        // Speed of the ribbon transform in world units per second since the previous frame. Above
        // m_speedToDisable the target for m_moveFade becomes 0.
        Vector3 velocity = (m_ribbonTransform.position - m_lastPosition);
        velocity /= Time.deltaTime;

        if (velocity.magnitude > m_speedToDisable)
        {
            destVelocity = 0f;
        }

        // Rises at 1 per second but falls at 8 per second. From 1 it reaches 0 in 0.125 s of fast
        // motion, and it takes a full second to come back.
        if (m_moveFade < destVelocity)
        {
            m_moveFade += Time.deltaTime;

            if (m_moveFade > destVelocity)
            {
                m_moveFade = destVelocity;
            }
        }
        else if (m_moveFade > destVelocity)
        {
            m_moveFade -= (Time.deltaTime * 8f);

            if (m_moveFade < 0f)
            {
                m_moveFade = 0f;
            }
        }

        // While the ribbon is fully hidden, time restarts and the ring is filled with the current
        // position, so the ribbon reappears with no trail behind it.
        if (m_moveFade == 0f)
        {
            m_time = 0f;
            ResetRibbons();
        }

        if (m_syncedEmitter != null)
        {
            // The synced emitter runs only while the object is slow and the ribbon is playing, and
            // once m_time (scaled by m_speed) passes 5. Emission is switched only when this result
            // changes.
            bool shouldEmit = destVelocity != 0f && m_time > 5f && m_ribbonState == RibbonState.kPlaying;

            if (shouldEmit != m_emitting)
            {
                ParticleSystem.EmissionModule emission = m_syncedEmitter.emission;
                emission.enabled = shouldEmit;
                m_emitting = shouldEmit;
            }
        }

        m_moveFade = Mathf.Clamp01(m_moveFade);

        m_lastPosition = m_ribbonTransform.position;

        // Packs time, max height, width and amplitude into one vector for "_Params".
        m_params.x = m_time;
        m_params.y = m_maxHeight;
        m_params.z = m_width;
        m_params.w = m_amplitude;

        if (m_ribbonMaterial != null)
        {
            // Offset from the oldest ring sample. With 20 slots filled every second frame, that
            // sample is about 40 frames old.
            int secondRibbon = (m_ribbonIndex + 1) % kNumRibbonPositions;

            Vector3 moveVector = (m_ribbonTransform.position - m_ribbonPositions[secondRibbon]);

            Vector2 time = Vector2.zero;
            // The fade x value combines state fade and motion fade. The y value holds the
            // per-instance seed chosen in Start.
            time.x = m_fade * m_moveFade;
            time.y = m_randomSeed;

            m_ribbonMaterial.SetVector("_Params", m_params);
            m_ribbonMaterial.SetVector("_Fade", time);
            m_ribbonMaterial.SetVector("_WorldRight", right);
            m_ribbonMaterial.SetVector("_MoveVector", moveVector);

            // The current frame's offset goes to _MainTex, and the next frame's offset plus the
            // fraction go to _OtherFrame_T for blending. For example, m_animFrame 5.3 gives frames
            // 5 and 6 with a blend of 0.3, and the last frame wraps to 0.
            int thisFrame = Mathf.FloorToInt(m_animFrame);
            Vector2 subOffset = findOffsetFromFrame(thisFrame);
            m_ribbonMaterial.SetTextureOffset("_MainTex", subOffset);

            int nextFrame = (thisFrame + 1) % m_totalFrames;
            subOffset = findOffsetFromFrame(nextFrame);

            Vector3 frameNext = Vector3.zero;
            frameNext.x = subOffset.x;
            frameNext.y = subOffset.y;
            frameNext.z = Mathf.Repeat(m_animFrame, 1f);

            m_ribbonMaterial.SetVector("_OtherFrame_T", frameNext);
        }

        if (m_cigMaterial != null)
        {
            m_cigMaterial.SetVector("_EmissionColor", m_emissionColor);
        }

        if (m_emitterTransform != null)
        {
            // Sideways ripple made from fixed-time sines with m_time as phase and scaled by
            // m_amplitude. It is applied along the camera right vector's x and z, with the height
            // set to 0.7 of m_maxHeight.
            float phase = m_time;
            float time = 0.75f;
            float rippleOffset = Mathf.Sin(time * 6.2f + phase);
            rippleOffset *= Mathf.Cos(time * 2.16f + phase * 0.3f);
            rippleOffset += Mathf.Sin(time * 22.2f + phase * 0.4f) * 0.2f;
            rippleOffset *= m_amplitude;

            Vector3 emitterPosition = Vector3.zero;
            emitterPosition.z += (right.z * rippleOffset);
            emitterPosition.x += (right.x * rippleOffset);
            emitterPosition.y = m_maxHeight * 0.7f;

            m_emitterTransform.localPosition = emitterPosition;
        }

        if (m_ribbonRenderer != null)
        {
            // Records a position every second frame and advances the ring index, wrapping after 20
            // slots.
            if ((m_frameCount % 2) == 0)
            {
                m_ribbonPositions[m_ribbonIndex] = m_ribbonTransform.position;
                m_ribbonIndex++;
                m_ribbonIndex %= kNumRibbonPositions;
            }

            m_frameCount++;
        }

        m_animFrame += m_animSpeed * Time.deltaTime;

        // Wraps the flipbook position into [0, m_totalFrames).
        while (m_animFrame >= m_totalFrames)
        {
            m_animFrame -= m_totalFrames;
        }
    }

    /// <summary>
    /// Row is frame / m_framesWide and column is frame % m_framesWide. X is column / m_framesWide
    /// and y is 1 - row / m_framesHigh. For example, 4 wide, 2 high, frame 5 gives row 1, column 1
    /// and offset (0.25, 0.5).
    /// </summary>
    private Vector2 findOffsetFromFrame(int frame)
    {
        Vector2 offset = Vector2.zero;

        float xDivisor = 1f / m_framesWide;
        float yDivisor = 1f / m_framesHigh;

        int framesHigh = Mathf.FloorToInt(frame) / m_framesWide;
        int framesWide = Mathf.FloorToInt(frame) % m_framesWide;

        offset.x = framesWide * xDivisor;
        offset.y = 1f - (framesHigh * yDivisor);

        return offset;
    }
}
