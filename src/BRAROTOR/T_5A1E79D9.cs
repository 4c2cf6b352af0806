/*
 * Base for paths split into segments. A derived class fills segInfo and pathLength in
 * CalculateSegInfo. GetPointParameters then turns a whole-path parameter t into a segment index
 * and a parameter within that segment.
 */
using System.Collections.Generic;

using BRAROTOR;

using UnityEngine;

namespace BRAROTOR
{
    public abstract class T_5A1E79D9
    {
        public float                            pathLength { get; set; }
        public List<T_BEF8EFBF>                 segInfo { get; set; }
        /// <summary>
        /// Sampling step of 1/64, used by derived classes when measuring segment lengths.
        /// </summary>
        protected const float                   _1940F4FBF = 0.015625f;

        protected T_5A1E79D9()
        {
        }

        public abstract void CalculateSegInfo();
        public abstract int NumPoints {
            get;
        }

        public void GetPointParameters( float t, out float segmentT, out int segmentIndex )
        {
            // Any t at or below zero maps to the start of the first segment.
            if ( t <= 0.0f )
            {
                segmentT = 0.0f;
                segmentIndex = 0;
            }
            else
            {
                // Example: parameters 0, 0.25, 1 with fractions 0.25, 0.75 and t 0.5 match i = 1.
                // That gives segmentT = (0.5 - 0.25) / 0.75 ≈ 0.333.
                for ( int i = 0; i < segInfo.Count - 1; ++i )
                {
                    if (( t >= segInfo[i].parameter ) && ( t < segInfo[i + 1].parameter ))
                    {
                        segmentIndex = i;
                        segmentT = ( t - segInfo[i].parameter ) / segInfo[i].fractionOfWhole;
                        return;
                    }
                }

                // end point..
                segmentT = 1.0f;
                // A t at or past the last entry's parameter lands on the last entry with segmentT
                // 1. If segInfo is empty, the index is -1.
                segmentIndex = segInfo.Count - 1;
            }
        }
    }
}
