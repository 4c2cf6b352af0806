using GALROLIA3;
using ALDELIX;
using UnityEngine;

using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// Holds the object that the owner of this
	/// timeline track looks at, with an offset
	/// and a spring magnitude.
	/// </summary>
	public class T_2AFDDAA6 : T_7EEB648C
    {
        /// <summary>
        /// Offset from the look-at object's position, zero by default.
        /// </summary>
        Vector3 m_offset = Vector3.zero;

        [T_F7663028]
        public T_4B84CB26 lookAtObject { get; set; }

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

        /// <summary>
        /// Checks for a look-at object and otherwise has no effect.
        /// </summary>
        public void SetLookAt(float time)
        {
            if (lookAtObject != null)
            {
            }
        }
    }
}
