using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared state and particle emitters for every FireLine below this object. The lines and points
/// call the Emit methods, and m_totalTime is the clock that all their start times are measured
/// against.
/// </summary>
public class FireController : MonoBehaviour {
    /// <summary>
    /// All the FireLine scripts on child FireLine objects register themselves in this list
    /// </summary>
    internal List<FireLine> m_fireLines = new List<FireLine>();

    /// <summary>
    /// Particle system to use for fire
    /// </summary>
    [Tooltip( "Particle system to use for fire" )]
    public ParticleSystem m_fireSystem;

    /// <summary>
    /// Particle system to use for smoke
    /// </summary>
    [Tooltip( "Particle system to use for smoke" )]
    public ParticleSystem m_smokeSystem;

    /// <summary>
    /// Particle system to use for rising flames
    /// </summary>
    [Tooltip( "Particle system to use for rising flames" )]
    public ParticleSystem m_risingFlameSystem;

    /// <summary>
    /// Particle system to use for embers
    /// </summary>
    [Tooltip( "Particle system to use for embers" )]
    public ParticleSystem m_emberSystem;

    /// <summary>
    /// Particles per meter per second
    /// </summary>
    [Tooltip( "Particles per meter per second" )]
    public float m_emissionRate;

    /// <summary>
    /// How high above flame should smoke start
    /// </summary>
    [Tooltip( "How high above flame should smoke start" )]
    public float m_smokeHeight = 1;

    /// <summary>
    /// How high above flame should rising flame start
    /// </summary>
    [Tooltip( "How high above flame should rising flame start" )]
    public float m_risingFlameHeight = 0.7f;

    /// <summary>
    /// How high above flame should ember start
    /// </summary>
    [Tooltip( "How high above flame should ember start" )]
    public float m_emberHeight = 0.5f;

    /// <summary>
    /// Start size used when a dying line shrinks its flames. A healthy line keeps the system's own
    /// start size.
    /// </summary>
    public float m_flameSize = 0.7f;

    /// <summary>
    /// How long after fire particle should smoke particle spawn
    /// </summary>
    [Tooltip( "How long after fire particle should smoke particle spawn" )]
    public float m_smokeDelay = 1;

    /// <summary>
    /// Set to true to make flames spread more linearly
    /// </summary>
    [Tooltip( "Set to true to make flames spread more linearly" )]
    public bool m_growLinearly;

    /// <summary>
    /// Reused for every emit call, so each emission only overwrites the fields it sets.
    /// </summary>
    ParticleSystem.EmitParams m_smokeParams;
    ParticleSystem.EmitParams m_emberParams;
    ParticleSystem.EmitParams m_flameParams;
    ParticleSystem.EmitParams m_risingFlameParams;

    /// <summary>
    /// When set, FlameParticle.GetPosition returns local positions instead of world positions.
    /// </summary>
    public Transform m_localRoot;

    /// <summary>
    /// Reset to 0 on enable, start and disable, so every line and point start time counts again
    /// from 0 after a re-enable.
    /// </summary>
    internal float m_totalTime = -1;

    // Start is called before the first frame update
    public virtual void Start() {
        m_smokeParams = new ParticleSystem.EmitParams();
        m_emberParams = new ParticleSystem.EmitParams();
        m_flameParams = new ParticleSystem.EmitParams();
        m_risingFlameParams = new ParticleSystem.EmitParams();

        m_totalTime = 0;
    }

    void OnEnable() {
        m_totalTime = 0;
    }

    protected virtual void OnDisable() {
        m_totalTime = 0;

        // If we are disabling the fire because of respawn we need to make sure the particles were cleared all good		
        if ( T_A6E913D1.Instance != null ) {
            if ( T_A6E913D1.Instance.m_RestartingFromCheckpoint ) {
                if ( m_fireSystem ) {
                    m_fireSystem.Clear();
                }
                if ( m_smokeSystem ) {
                    m_smokeSystem.Clear();
                }
                if ( m_risingFlameSystem ) {
                    m_risingFlameSystem.Clear();
                }
                if ( m_emberSystem ) {
                    m_emberSystem.Clear();
                }
            }
        }
    }

    // Update is called once per frame
    public virtual void Update() {
        m_totalTime += Time.deltaTime;
    }

    /// <summary>
    /// sizeScale is the line's m_lifeFraction. At 1 or more, the system's default start size is
    /// restored, because ResetStartSize clears the override. Below 1, for example 0.5, the size is
    /// 0.7 * 0.5 = 0.35.
    /// </summary>
    internal void EmitFlame( Vector3 position, float sizeScale ) {
        if ( m_fireSystem == null ) {
            return;
        }
        // Full size while the line is healthy, shrink as it dies
        if ( sizeScale >= 1 ) {
            m_flameParams.ResetStartSize();
        }
        else {
            m_flameParams.startSize = m_flameSize * sizeScale;
        }
        m_flameParams.position = position;
        m_fireSystem.Emit( m_flameParams, 1 );
    }

    internal void EmitRisingFlame( Vector3 position ) {
        if ( m_risingFlameSystem == null ) {
            return;
        }
        m_risingFlameParams.position = position;
        m_risingFlameSystem.Emit( m_risingFlameParams, 1 );
    }

    internal void EmitEmber( Vector3 position ) {
        if ( m_emberSystem == null ) {
            return;
        }
        m_emberParams.position = position;
        m_emberSystem.Emit( m_emberParams, 1 );
    }

    internal void EmitSmoke( Vector3 position ) {
        if ( m_smokeSystem == null ) {
            return;
        }
        m_smokeParams.position = position;
        m_smokeSystem.Emit( m_smokeParams, 1 );
    }
}
