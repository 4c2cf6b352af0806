using System.Collections.Generic;
using UnityEngine;
using GALROLIA3;


/// <summary>
/// One chain of FlameParticle children under a FireController. It starts at m_startTime on the
/// controller clock and, if m_lifeTime is positive, burns out over that many seconds once flames
/// first appear.
/// </summary>
public class FireLine : MonoBehaviour {
    /// <summary>
    /// Time in seconds where flame should start on this line
    /// </summary>
    [Tooltip( "Time in seconds where flame should start on this line" )]
    public float m_startTime;

    /// <summary>
    /// If lifetime is positive, can drive the _BurnVal of a material during the life of the flames
    /// </summary>
    [Tooltip( "If lifetime is positive, can drive the _BurnVal of a material during the life of the flames" )]
    public MeshRenderer m_meshToBurn;

    FireController m_fireController;
    internal List<FlameParticle> m_points = new List<FlameParticle>();

    bool m_dying;
    float m_lifeLeft;
    bool m_burntOut;
    internal float m_lifeFraction = 1;

    /// <summary>
    /// Set to a positive number to cause flames to die over time
    /// </summary>
    [Tooltip( "Set to a positive number to cause flames to die over time" )]
    public float m_lifeTime = -1;

    void Start() {
        // The parent must be a FireController. Otherwise the line never registers or collects
        // points.
        m_fireController = transform.parent.GetComponent<FireController>();
        if ( m_fireController == null ) {
            T_EF48DC26.ErrorMsg( "Error, fire " + transform.name + " didn't have a FireController as a parent" );
            return;
        }
        m_fireController.m_fireLines.Add( this );

        // Only direct children with a FlameParticle count. Their order in the hierarchy is the
        // order of the chain.
        for ( int i = 0; i < transform.childCount; i++ ) {
            // for each of our segments                     
            Transform child = transform.GetChild( i );
            FlameParticle point = child.GetComponent<FlameParticle>();
            if ( point != null ) {
                m_points.Add( point );
            }
        }
        LinkPoints();
    }

    /// <summary>
    /// The last point gets no next point, which tells its EmitFlame to do nothing. Its segment
    /// length stays 0.
    /// </summary>
    internal void LinkPoints() {
        // go through all the points and make sure each one know the next and the distance
        for ( int i = 0; i < m_points.Count - 1; i++ ) {
            FlameParticle point = m_points[i];
            FlameParticle next = m_points[i + 1];
            point.m_segmentLength = Vector3.Distance( point.GetPosition(), next.GetPosition() );
            point.m_nextPoint = next;
        }

    }

    /// <summary>
    /// Called on every flame emit. Only the first call starts the countdown, and a lifetime of 0 or
    /// less never dies.
    /// </summary>
    internal void StartDying() {
        if ( m_lifeTime > 0 && !m_dying ) {
            m_dying = true;
            m_lifeLeft = m_lifeTime;
        }
    }

    void OnDisable() {
        m_dying = false;
        m_burntOut = false;
        m_lifeFraction = 1;

        // If we are disabling the fire because of respawn we need to make sure the particles were cleared all good		
        if ( T_A6E913D1.Instance != null ) {
            if ( T_A6E913D1.Instance.m_RestartingFromCheckpoint ) {
                if ( m_meshToBurn ) {
                    // m_lifeFraction was just set to 1, so this writes the unburnt values:
                    // _BurnVal 0 and _Cutoff 0.04.
                    m_meshToBurn.material.SetFloat( "_BurnVal", 1 - m_lifeFraction );
                    m_meshToBurn.material.SetFloat( "_Cutoff", Mathf.Lerp( 0.04f, 0.25f, 1 - m_lifeFraction ) );
                }
                // The last point is skipped, matching Update. It never emits.
                for ( int i = 0; i < m_points.Count - 1; i++ ) {
                    m_points[i].Reset();
                }
            }
        }
    }

    void OnEnable() {
        m_lifeFraction = 1;
        if ( m_meshToBurn ) {
            m_meshToBurn.material.SetFloat( "_BurnVal", 1 - m_lifeFraction );
            m_meshToBurn.material.SetFloat( "_Cutoff", Mathf.Lerp( 0.04f, 0.25f, 1 - m_lifeFraction ) );
        }
    }

    // Update is called once per frame
    void Update() {
        if ( m_points == null ) {
            // probably in onEnable
            return;
        }

        if ( m_burntOut ) {
            // life time is over
            return;
        }

        if ( m_dying ) {

            m_lifeLeft -= Time.deltaTime;
            if ( m_lifeLeft <= 0 ) {
                m_burntOut = true;
            }
            // remaining life as 0..1, doubled and clamped so burning only shows in the second half
            m_lifeFraction = m_lifeLeft / m_lifeTime;
            // Example: with m_lifeTime 10 and 3 s left, 0.3 * 2 = 0.6. The fraction stays 1 for
            // the first half of the life and only falls below 1 during the second half.
            m_lifeFraction *= 2;
            if ( m_lifeFraction > 1 ) {
                m_lifeFraction = 1;
            }

            if ( m_meshToBurn ) {
                m_meshToBurn.material.SetFloat( "_BurnVal", 1 - m_lifeFraction );
                // Dying uses 0.4 as the upper cutoff, while enable and disable use 0.25.
                m_meshToBurn.material.SetFloat( "_Cutoff", Mathf.Lerp( 0.04f, 0.4f, 1 - m_lifeFraction ) );
            }
        }

        for ( int i = 0; i < m_points.Count - 1; i++ ) {
            FlameParticle point = m_points[i];
            // A point's start time is relative to the line's start time.
            if ( m_startTime + point.m_startTime > m_fireController.m_totalTime ) {
                // not started yet
                continue;
            }
            point.EmitFlame();
        }
    }
}
