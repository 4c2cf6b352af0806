/*
 * Returns a Vector3 for a given time by linearly blending the two stored points on either side of
 * it, using the point list held by the base class. GetInterpolatedValueAtTime clamps to the end
 * points, then calls FindSurroundingPoints, which caches the index it finds in _lastIndex so that
 * later lookups for later times can start their scan there. AddPoint wraps a time and value into a
 * point and passes it to the base class.
 */
using System.Collections.Generic;

using UnityEngine;

using GALROLIA3;

namespace ALDELIX
{
    public class Vector3InterpolationBuffer : T_653D51BC<T_1426AD0C>
    {
        /// <summary>
        /// Scratch lists that are cleared and refilled on each blend, so no new lists are allocated
        /// per call.
        /// </summary>
        private List<Vector3> _blendValues = new List<Vector3>();
        private List<float> _blendWeights = new List<float>();

        /// <summary>
        /// Index of the last point found at or before the queried time; -1 means no lookup has
        /// happened yet.
        /// </summary>
        private int _lastIndex = -1;

        public Vector3InterpolationBuffer()
            : base()
        {
        }

        public Vector3 GetInterpolatedValueAtTime(float time)
        {
            if (_1DA6CCC00[_1DA6CCC00.Count - 1].Time <= time) return _1DA6CCC00[_1DA6CCC00.Count - 1].Value;
            // Times earlier than the first point, or less than 1/60 after it, return the first
            // value.
            if (time - _1DA6CCC00[0].Time < (1f / 60f)) return _1DA6CCC00[0].Value;

            T_1426AD0C previous;
            T_1426AD0C next;
            _lastIndex = FindSurroundingPoints(time, out previous, out next);

            // A point flagged IgnoreInterpolate holds the previous value until its own time is
            // reached.
            if (previous != null && (next == null || next.IgnoreInterpolate))
            {
                return previous.Value;
            }
            else if (previous != null && next != null)
            {
                float span = (next.Time - previous.Time);
                float inverseSpan = 1f / span;

                _blendValues.Clear();
                _blendWeights.Clear();
                _blendValues.Add(previous.Value);
                _blendValues.Add(next.Value);

                // Example: previous at 1.0, next at 2.0, time 1.25 gives nextWeight 0.25 and
                // previousWeight 0.75.
                float elapsed = time - previous.Time;
                float nextWeight = elapsed * inverseSpan;
                float previousWeight = 1f - nextWeight;

                _blendWeights.Add(previousWeight);
                _blendWeights.Add(nextWeight);

                return T_DBF67E56.Blend(_blendValues, _blendWeights);
            }

            return Vector3.zero;
        }

        private int FindSurroundingPoints(float time, out T_1426AD0C previous, out T_1426AD0C next)
        {
            previous = _1DA6CCC00[0];
            next = _1DA6CCC00[0];

            int index = 1;
            // The cached index is only reused when its point is at or before the time (within
            // 0.0001); otherwise the scan restarts from index 1.
            if (_lastIndex != -1)
            {
                if (_1DA6CCC00[_lastIndex].Time < time ||
                    T_EBF8CB7E.FloatEqual(_1DA6CCC00[_lastIndex].Time, time, 0.0001f))
                {
                    index = _lastIndex;
                }
            }

            for (int i = index; i < _1DA6CCC00.Count; i++)
            {
                if (_1DA6CCC00[i].Time < time ||
                    T_EBF8CB7E.FloatEqual(_1DA6CCC00[i].Time, time, 0.0001f))
                {
                    previous = _1DA6CCC00[i];
                    index = i;
                    continue;
                }
                else
                {
                    next = _1DA6CCC00[i];
                    break;
                }
            }

            // If no later point replaced the first one, the cache is reset to 0.
            if (previous == _1DA6CCC00[0])
            {
                index = 0;
            }

            return index;
        }

        public void AddPoint(float time, Vector3 value)
        {
            T_1426AD0C point = new T_1426AD0C();
            point.Time = time;
            point.Value = value;
            AddPoint(point);
        }
    }
}
