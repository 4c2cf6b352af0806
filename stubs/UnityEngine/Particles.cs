// Stand-in for Unity's ParticleSystem: a plain state holder that keeps the particles emitted into it (their
// position, size and remaining life), whether it plays, and its main and emission settings; particles do
// not move or die by themselves, and nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public float startSize { get; set; }
            public float remainingLifetime { get; set; }
        }

        public struct EmitParams
        {
            internal bool m_sizeSet;
            private float m_startSize;
            public Vector3 position { get; set; }
            public float startSize { get => m_startSize; set { m_startSize = value; m_sizeSet = true; } }
            /// <summary>Emits at the system's own start size again.</summary>
            public void ResetStartSize() { m_sizeSet = false; }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        /// <summary>Writes through to its system, as Unity's module structs do.</summary>
        public struct MainModule
        {
            internal ParticleSystem m_system;
            public float startSpeedMultiplier { get => m_system.m_startSpeedMultiplier; set => m_system.m_startSpeedMultiplier = value; }
            public float startSize { get => m_system.m_startSize; set => m_system.m_startSize = value; }
        }

        public struct EmissionModule
        {
            internal ParticleSystem m_system;
            public bool enabled { get => m_system.m_emissionEnabled; set => m_system.m_emissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => m_system.m_rateOverTime; set => m_system.m_rateOverTime = value; }
        }

        private readonly List<Particle> m_particles = new List<Particle>();
        internal float m_startSpeedMultiplier = 1f;
        internal float m_startSize = 1f;
        internal bool m_emissionEnabled = true;
        internal MinMaxCurve m_rateOverTime = 10f;

        public int maxParticles { get; set; } = 1000;
        public int particleCount => m_particles.Count;
        /// <summary>
        /// Playing from the start whatever the settings, where Unity plays on awake only when the
        /// main module's playOnAwake is set.
        /// </summary>
        public bool isPlaying { get; private set; } = true;
        public MainModule main => new MainModule { m_system = this };
        public EmissionModule emission => new EmissionModule { m_system = this };

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { m_particles.Clear(); }

        public void Emit(EmitParams emitParams, int count)
        {
            // Each particle gets a fixed remaining lifetime of 5 seconds, where Unity starts it at
            // the system's start lifetime.
            for (int i = 0; i < count && m_particles.Count < maxParticles; i++)
                m_particles.Add(new Particle { position = emitParams.position, startSize = emitParams.m_sizeSet ? emitParams.startSize : m_startSize, remainingLifetime = 5f });
        }

        public int GetParticles(Particle[] particles)
        {
            int n = System.Math.Min(particles.Length, m_particles.Count);
            m_particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            m_particles.Clear();
            for (int i = 0; i < size && i < particles.Length; i++) m_particles.Add(particles[i]);
        }
    }
}
