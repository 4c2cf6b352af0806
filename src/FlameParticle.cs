using UnityEngine;
using GALROLIA3;

/// <summary>
/// One point of a FireLine, spanning the segment to m_nextPoint. The flame grows along the segment
/// and then fills it, with delayed smoke, embers and rising flames.
/// </summary>
public class FlameParticle : MonoBehaviour {
    /// <summary>
    /// Use if refering to a transform attached to bones. If left empty, this transform will be used directly
    /// </summary>
    [Tooltip( "Use if refering to a transform attached to bones. If left empty, this transform will be used directly" )]
    public Transform m_refTransform;

    internal float m_segmentLength;
    internal FlameParticle m_nextPoint;
    internal FireController m_fireController;
    FireLine m_fireLine;

    /// <summary>
    /// Up to 4 pending smoke emissions per point. If all slots are busy, that smoke is dropped.
    /// </summary>
    const int kSlotCount = 4;
    float[] m_smokeTimes;
    Vector3[] m_smokePositions;

    /// <summary>
    /// Time in seconds where flame should start on this segment, relative to start time of line
    /// </summary>
    [Tooltip( "Time in seconds where flame should start on this segment, relative to start time of line" )]
    public float m_startTime;


    float m_nextEmitTime;
    bool m_fullyGrown;
    float m_growSteps;
    float m_nextEmberTime = -1;
    float m_growFraction = -1;

    /// <summary>
    /// Disable to turn off smoke for this point
    /// </summary>
    [Tooltip( "Disable to turn off smoke for this point" )]
    public bool m_emitSmoke = true;

    internal Vector3 GetPosition() {
        Vector3 position;
        // With a local root, the local position is used and m_refTransform is ignored.
        if ( m_fireController != null && m_fireController.m_localRoot != null ) {
            position = transform.localPosition;
        }
        else if ( m_refTransform != null ) {
            position = m_refTransform.position;
        }
        else {
            position = transform.position;
        }
        return position;
    }

    void OnDisable() {
        m_fullyGrown = false;
        m_nextEmitTime = 0;
    }

    public void Reset() {
        m_fullyGrown = false;
        m_nextEmitTime = 0;
        m_nextEmberTime = -1;
        m_growFraction = -1;
        m_growSteps = 0;
        for ( int i = 0; i < kSlotCount; i++ ) {
            m_smokeTimes[i] = -1;
        }
    }

    // Start is called before the first frame update
    void Start() {
        m_smokeTimes = new float[kSlotCount];
        m_smokePositions = new Vector3[kSlotCount];
        m_fullyGrown = false;
        for ( int i = 0; i < kSlotCount; i++ ) {
            m_smokeTimes[i] = -1;
        }

        // Expects a hierarchy of FireController, then FireLine, then FlameParticle. If it doesn't
        // match, this returns early and m_fireController stays null.
        m_fireLine = transform.parent.GetComponent<FireLine>();
        if ( m_fireLine == null ) {
            T_EF48DC26.ErrorMsg( "Error, fire line " + transform.name + " didn't have a FireController as a parent" );
            return;
        }

        m_fireController = transform.parent.parent.GetComponent<FireController>();
        if ( m_fireController == null ) {
            T_EF48DC26.ErrorMsg( "Error, fire point " + transform.name + " didn't have a FireController as a parent parent" );
            return;
        }

        m_nextEmitTime = 0;

    }

    public void EmitFlame() {

        if ( m_nextPoint == null ) {
            // End of the line for this fire line
            return;
        }
        if ( m_fireController.m_emissionRate == 0 ) {
            // invisible!
            return;
        }

        if ( m_fireController.m_totalTime < m_nextEmitTime ) {
            // wait a bit more.. using total time
            return;
        }

        if ( m_fullyGrown ) {
            // The flame has spread over the whole segment, so pick any point on it
            float t = Random.Range( 0.0f, 0.98f );
            EmitFlameAt( t );
            // Emission rate is particles per meter per second. Example: a 2 m segment at rate 5
            // emits every 1 / 10 = 0.1 s.
            m_nextEmitTime = m_fireController.m_totalTime + 1 / ( m_segmentLength * m_fireController.m_emissionRate );
        }
        else {
            // Growth takes segmentLength * 4 steps. A 2 m segment takes 8 steps, and each step
            // adds one flame at the spread front.
            float fireAmount = m_segmentLength * kSlotCount;
            // when m_growSteps == 0, m_growFraction will be 0. m_growSteps == fireAmount? m_growFraction == 1
            m_growFraction = m_growSteps / fireAmount;
            // We are still spreading. pick a position between the start and the current spread front
            float t = Random.Range( 0, m_growFraction );

            // The spread over the segment lasts as long as the gap between the two points' start
            // times. A gap of 0 gives an interval of 0, so it emits every frame.
            float time = Mathf.Abs( m_nextPoint.m_startTime - m_startTime );

            // If the next point started earlier, the flame grows from the far end back toward this
            // one.
            if ( m_startTime > m_nextPoint.m_startTime ) {
                // spread from the other end
                m_growFraction = 1f - m_growFraction;
                t = 1f - t;
            }

            EmitFlameAt( t );

            m_growSteps++;
            if ( m_growSteps > fireAmount ) {
                m_fullyGrown = true;
            }
            else {
                EmitFlameAt( m_growFraction );
            }
            // Example: a 1 s gap over 8 steps gives one step every 0.125 s.
            m_nextEmitTime = m_fireController.m_totalTime + time / fireAmount;
        }
    }

    void EmitRisingFlame() {
        if ( Random.Range( 0.0f, 1.0f ) < 0.5f ) {
            // only 50% chance
            return;
        }
        float t = Random.Range( 0.0f, 0.98f );
        Vector3 position = PositionAlong( t );

        position.y += m_fireController.m_risingFlameHeight;
        m_fireController.EmitRisingFlame( position );
    }

    Vector3 PositionAlong( float t ) {
        // its in between
        Vector3 delta = m_nextPoint.GetPosition() - GetPosition();
        return GetPosition() + delta * t;
    }

    void EmitFlameAt( float t ) {
        // Size and the smoke cutoff both follow the line's remaining life.
        float sizeScale = m_fireLine.m_lifeFraction;
        Vector3 position = PositionAlong( t );

        m_fireController.EmitFlame( position, sizeScale );
        // Smoke is raised by m_smokeHeight above the flame. It is queued now and emitted after
        // m_smokeDelay.
        position.y += m_fireController.m_smokeHeight;

        m_fireLine.StartDying(); // start the line's life countdown once it burns
        // Below half size, no rising flames or smoke are made. This happens once the line is past
        // three quarters of its life.
        if ( sizeScale < 0.5 || m_fireController.m_smokeSystem == null || !m_emitSmoke ) {
            return;
        }
        if ( m_fireController.m_risingFlameSystem != null ) {
            EmitRisingFlame();
        }

        // Takes the first free slot. A value of -1 marks a slot as free.
        for ( int i = 0; i < kSlotCount; i++ ) {
            if ( m_smokeTimes[i] < 0 ) {
                m_smokePositions[i] = position;
                m_smokeTimes[i] = m_fireController.m_totalTime + m_fireController.m_smokeDelay;
                break;
            }
        }

    }
    void EmitEmber( float t ) {
        Vector3 delta = m_nextPoint.GetPosition() - GetPosition();
        Vector3 position = GetPosition() + delta * t;

        position.y += m_fireController.m_emberHeight;
        m_fireController.EmitEmber( position );

        // Embers come at the flame rate, jittered between 0.4x and 1.2x.
        float interval = 1 / ( m_segmentLength * m_fireController.m_emissionRate );
        interval *= Random.Range( 0.4f, 1.2f );
        m_nextEmberTime = m_fireController.m_totalTime + interval;
    }


    void Update() {
        if ( m_fireController != null ) {
            // apply linear growth if needed
            if ( !m_fullyGrown ) {
                // When m_growLinearly is off, every point counts as fully grown from the first
                // frame and fills its whole segment right away.
                m_fullyGrown = !m_fireController.m_growLinearly;
            }
        }

        if ( m_nextEmberTime < 0 ) {
            // start creating embers, but only after we have our fire system running
            if ( m_fireController.m_totalTime > m_fireLine.m_startTime + m_startTime ) {
                m_nextEmberTime = m_fireController.m_totalTime + 1 / ( m_segmentLength * m_fireController.m_emissionRate );
            }
        }
        else {
            if ( m_fireController.m_totalTime > m_nextEmberTime && m_emitSmoke ) {
                // time to create another ember and reset time
                float t = Random.Range( 0.0f, 0.98f );
                EmitEmber( t );
            }
        }

        for ( int i = 0; i < kSlotCount; i++ ) {
            // Smoke fires once its due time has passed, and then the slot is freed.
            if ( m_smokeTimes[i] > 0 && m_smokeTimes[i] < m_fireController.m_totalTime ) {
                // its time to create the smoke, it hasn't been sent yet and it is valid				
                m_fireController.EmitSmoke( m_smokePositions[i] );
                m_smokeTimes[i] = -1;
            }
        }
    }
}
