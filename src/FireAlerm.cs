/*
 * Switches a fire particle spray by the object's tilt. Upright, it holds the spray's start speed
 * at zero. Tilted, it bursts, then settles, then stops emitting, and it switches on the ground
 * fire object. While the shared checkpoint-restart flag is set, each frame puts everything back to
 * the upright state.
 */
using UnityEngine;

public class FireAlerm : MonoBehaviour {
    public ParticleSystem m_fireSystem;
    public ParticleSystem m_emberSystem;
    public FireController m_groundSystem;

    ParticleSystem.MainModule m_highMain;
    ParticleSystem.EmissionModule m_highEmission;
    float m_hoseTimer = -1;

    // Start is called before the first frame update
    void Start() {
        // The module structs write through to m_fireSystem, so keeping them as fields lets Update
        // change the spray directly.
        m_highMain = m_fireSystem.main;
        m_highMain.startSpeedMultiplier = 0;
        m_highEmission = m_fireSystem.emission;
        m_highEmission.rateOverTime = 8;
    }

    // Update is called once per frame
    void Update() {
        if (T_A6E913D1.Instance != null) {
            if ( T_A6E913D1.Instance.m_RestartingFromCheckpoint ) {
                m_highMain.startSpeedMultiplier = 0;
                m_highEmission.rateOverTime = 8;
                if ( m_emberSystem != null ) {
                    m_emberSystem.gameObject.SetActive( false );
                }
                // The value -1 marks the spray as not yet triggered, so the next tilt runs the
                // burst branch again.
                m_hoseTimer = -1;
                m_groundSystem.gameObject.SetActive( false );
                return;
            }
        }
        // A forward.y below 0.9 means the forward axis has tipped about 26 degrees or more off
        // straight up.
        if ( transform.forward.y < 0.9 ) {
            if ( m_emberSystem != null ) {
                m_emberSystem.gameObject.SetActive( false );
            }

            if ( m_hoseTimer < 0 ) {
                m_highEmission.rateOverTime = 20;
                m_highMain.startSpeedMultiplier = 1;
                m_hoseTimer = 0;
                m_groundSystem.gameObject.SetActive( true );
            }
            else {
                // Only a checkpoint restart sets the timer back to -1, so turning upright and
                // tilting again resumes from the elapsed time instead of bursting again.
                m_hoseTimer += Time.deltaTime;
                // Until 0.2 s the burst values stay; after that the spray emits 8 per second at
                // half speed, and after 4 s emission stops.
                if ( m_hoseTimer > 4 ) {
                    m_highMain.startSpeedMultiplier = 0.5f;
                    m_highEmission.rateOverTime = 0;
                }
                else if ( m_hoseTimer > 0.2f ) {
                    m_highMain.startSpeedMultiplier = 0.5f;
                    m_highEmission.rateOverTime = 8;
                }
            }
        }
        else {
            m_highMain.startSpeedMultiplier = 0;
        }
    }
}
