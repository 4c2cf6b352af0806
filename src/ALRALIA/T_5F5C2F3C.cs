/*
 * Curve-driven animation event that computes a playback speed so the clip's forward root motion
 * covers the length of an assigned curve over the event's duration. The speed is recomputed only
 * after the curve, duration or start time changes, and the overridden speed accessor hands it out.
 */
using GALROLIA3;
using BRAROTOR;
using UnityEngine;

namespace ALRALIA
{
    public class T_5F5C2F3C : T_90901777
    {
        private AnimationState m_animState;
        private float m_speedScale;
        private T_B343783C m_cachedBezier;
        private float m_cachedDuration;
        private float m_cachedStartTime;

        [T_F7663028]
        public T_2C991095 curve { get; set; }

        /// <summary>
        /// Zeroes weight and time, disables the animation state and drops the animation and curve
        /// references, but only when an animation state is held.
        /// </summary>
        public override void UnloadEarly()
        {
            base.UnloadEarly();
            IsUnloading = true;
            if ( m_animState != null )
            {
                m_animState.weight = 0.0f;
                m_animState.time = 0.0f;
                m_animState.enabled = false;
                m_animState = null;
                animation = null;
                curve = null;
            }
        }

        public override float _14B09EB8C()
        {
            UpdateSpeedScale();
            return m_speedScale;
        }

        /// <summary>
        /// Skips work while the cached bezier, duration and start time match and a non-zero speed
        /// exists. Curve length sums distances between samples taken 1/30 s apart from startTime up
        /// to, not including, endTime. Speed = (curve length / root-motion Z) / (duration / clip
        /// length): a 10-unit curve, 5 units of motion, a 4 s duration and a 2 s clip give 2 / 2 =
        /// 1. Zero root motion returns before the cache is written, so the next call tries again.
        /// </summary>
        private void UpdateSpeedScale()
        {
            if ( curve == null || curve.bezier == null || ( curve.bezier == m_cachedBezier && m_cachedDuration == duration && m_cachedStartTime == startTime && m_speedScale != 0.0f ) )
            {
                return;
            }

            float totalLen = 0.0f;
            Vector3 curveInTangent, pointPosition;
            Vector3 lastPointPosWorld = Vector3.zero;
            bool first = true;

            for ( float step = startTime; step < endTime; step += ( 1.0f / 30.0f ) )
            {
                pointPosition = curve.GetPointPosWorldSpace( step - startTime, out curveInTangent );
                if ( first )
                {
                    lastPointPosWorld = pointPosition;
                    first = false;
                }

                float dist = Vector3.Distance( lastPointPosWorld, pointPosition );
                totalLen += dist;
                lastPointPosWorld = pointPosition;
            }

            float animLen = GetRootMotionAmount( T_90901777.Axis.AXIS_Z );
            if ( animLen == 0.0f )
            {
                return;
            }

            float reqDist = totalLen / animLen;
            float timeLen = duration / animation.clip.length;

            m_speedScale = reqDist / timeLen;

            m_cachedBezier = curve.bezier;
            m_cachedDuration = duration;
            m_cachedStartTime = startTime;
        }
    }
}
