/*
 * Public-field holder for one position on a segmented path: a segment index, a parameter within
 * it, an end flag and two further floats.
 */
using BRAROTOR;

using UnityEngine;

namespace BRAROTOR
{
    public class T_1CD0E6C4
    {
        public int                              m_currentSegmentIndex;
        public float                            m_segmentT;
        public bool                             m_endReached;
        public float                            m_pathVal;
        public float                            m_pathDist;
    }
}
