/*
 * Timeline event that, when started, asks the global sound manager to stop the named cue, passing
 * its fade value along.
 */
using UnityEngine;
using BRAROTOR;

namespace ALRALIA
{
    public class T_24A958FC : T_5CE5BCCD
    {
        /// <summary>
        /// The base start logic always runs first. The stop is skipped when no sound manager
        /// singleton exists or the cue name is null or empty.
        /// </summary>
        public override void Started()
        {
            base.Started();
            if ( T_E8819104.Singleton == null || string.IsNullOrEmpty( m_cueName ) )
            {
                return;
            }
            T_E8819104.Singleton.StopSound( m_cueName, m_fade );
        }

        public string CueName
        {
            get { return m_cueName; }
            set
            {
                m_cueName = value;
            }
        }

        public float fade
        {
            get { return m_fade; }
            set { m_fade = value; }
        }

        float m_fade;
        /// <summary>
        /// Defaults to Unknown rather than empty, so an event whose name was never set still issues
        /// a stop call for that name.
        /// </summary>
        string m_cueName = "Unknown";
    }
}
