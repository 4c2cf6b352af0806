/*
 * Per-segment record filled by CalculateSegInfo. It holds a segment's length, the length before
 * it, and its start and span as fractions of the whole path.
 */
using BRAROTOR;

using UnityEngine;

namespace BRAROTOR
{
    public class T_BEF8EFBF
    {
        public float                            segLength { get; set; }
        public float                            priorLength { get; set; }
        public float                            parameter { get; set; }
        public float                            fractionOfWhole { get; set; }
    }
}
