using UnityEngine;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
    /// <summary>
    /// Holds the object that the owner of this
    /// timeline track looks at, with an offset
    /// and a spring magnitude.
    /// </summary>
    public class T_7875334A : T_7EEB648C
    {
        private Vector3 m_offset = Vector3.zero;

        [T_F7663028]
        public T_4B84CB26 lookAtObject { get; set; }

        /// <summary>
        /// Offset from the look-at object's position.
        /// </summary>
        public Vector3 offset
        {
            get
            {
                return m_offset;
            }

            set
            {
                m_offset = value;
            }
        }

        public float springMagnitude { get; set; }
    }
}
