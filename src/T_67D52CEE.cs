/*
 * Adds Trigger events at m_effectTimes to m_clip on the Animation component. Trigger plays
 * m_particleSystem for state 1 and stops it for any other value.
 */
using UnityEngine;

public class T_67D52CEE : MonoBehaviour
{
    public AnimationClip m_clip;

    public float[] m_effectTimes;

    public ParticleSystem m_particleSystem;

    private void Start()
    {
        Animation anim = GetComponent<Animation>();

        AnimationState clip = anim[m_clip.name];        

        if (m_effectTimes.Length > 0)
        {
            for (int i = 0; i < m_effectTimes.Length; i++)
            {
                AnimationEvent evt = new AnimationEvent();
                // Even indices send 1 and odd indices send 0. For example, times {0.5, 2} play the
                // particles at 0.5 s and stop them at 2 s.
                evt.intParameter = 1 - (i % 2);
                evt.functionName = "Trigger";
                evt.time = m_effectTimes[i];

                anim[clip.name].clip.AddEvent(evt);
            }
        }
    }

    public void Trigger(int state)
    {
        if (state == 1)
        {
            m_particleSystem.Play();
        }
        else
        {
            m_particleSystem.Stop();
        }
    }

    private void Update()
    {
    }
}
