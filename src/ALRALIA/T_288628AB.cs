/*
 * Blends a series of look-at events into one combined set of body, head and eye weights and target
 * positions. A caller clears it with ResetLookAts and then passes events to HandleLookAtEvent,
 * threading a remaining weight from one call to the next. Each event that applies at the given
 * time and has a target uses up part of that weight and adds its own weights to the running
 * totals. The first event to contribute sets the target positions outright, and later events move
 * the positions toward their own. Positions come from a target's local position, or from a named
 * sub-target sampled at the given time when the target is a T_FD77464D.
 */
using UnityEngine;
using System;
using GALROLIA3;
using Object = UnityEngine.Object;

namespace ALRALIA
{
    public class T_288628AB
    {
        // Properties
        public float overallWeight
        {
            get
            {
                return m_overallWeight;
            }
        }
        public float bodyWeight
        {
            get
            {
                return m_bodyWeight;
            }
        }
        public float headWeight
        {
            get
            {
                return m_headWeight;
            }
        }
        public float eyesWeight
        {
            get
            {
                return m_eyesWeight;
            }
        }
        public float eyesWeightClamp
        {
            get
            {
                return m_eyesWeightClamp;
            }
        }
        public Vector3 mainTargetPos
        {
            get
            {
                return m_mainTargetPos;
            }
        }
        public Vector3 mainTargetPosNoOffset
        {
            get
            {
                return m_mainTargetPosNoOffset;
            }
        }
        public Vector3 eyesTargetPos
        {
            get
            {
                return m_eyesTargetPos;
            }
        }
        public Vector3 eyesTargetPosNoOffset
        {
            get
            {
                return m_eyesTargetPosNoOffset;
            }
        }
        /// <summary>
        /// Set true by the first event that contributes, and cleared only by ResetLookAts.
        /// </summary>
        public bool active { get; set; }

        // Public fields
        public int m_numTargets = 0;
        public bool m_hasEyeTarget = false;

        // Private fields
        private float m_overallWeight = 0.0f;
        private float m_bodyWeight = 0.0f;
        private float m_headWeight = 0.0f;
        private float m_eyesWeight = 0.0f;
        private float m_eyesWeightClamp = 0.0f;
        private Vector3 m_mainTargetPos = Vector3.zero;
        private Vector3 m_mainTargetPosNoOffset = Vector3.zero;
        private Vector3 m_eyesTargetPos = Vector3.zero;
        private Vector3 m_eyesTargetPosNoOffset = Vector3.zero;
        /// <summary>
        /// Set when the first contributing event is sampled at its activeEndTime; while it is set,
        /// later events replace the weights instead of adding to them.
        /// </summary>
        private bool m_reachedEnd = false;

        // Methods
        public void ResetLookAts()
        {
            m_overallWeight = 0f;
            m_bodyWeight = 0f;
            m_headWeight = 0f;
            m_eyesWeight = 0f;
            m_mainTargetPos = Vector3.zero;
            m_mainTargetPosNoOffset = Vector3.zero;
            m_eyesTargetPos = Vector3.zero;
            m_eyesTargetPosNoOffset = Vector3.zero;
            m_numTargets = 0;
            m_hasEyeTarget = false;
            active = false;
            m_reachedEnd = false;
        }

        /// <summary>
        /// Returns the weight left for later events. For example, with remainingWeight 1, crossFade
        /// 1 and blend 0.5 the event uses 0.5 and returns 0.5; a following event with blend 1 then
        /// gets 0.5 and returns 0.
        /// </summary>
        public float HandleLookAtEvent(T_42CF4D9A lookAtEvent, float time, bool sampleFlag, float remainingWeight)
        {
            // A time of -1 skips the _1A93291DB check, so the event is applied whatever its
            // timing.
            if (lookAtEvent._1A93291DB(time) || time == -1f)
            {
                if (lookAtEvent.target != null)
                {
                    float blend = lookAtEvent.crossFade * lookAtEvent.blend;
                    blend *= remainingWeight;
                    // An event with no effective blend leaves every total unchanged and is not
                    // counted as a target.
                    if (blend <= 0f)
                    {
                        return remainingWeight;
                    }
                    if (!m_reachedEnd)
                    {
                        // Each weight is added in proportion to blend and capped at 1 by
                        // AddWeight.
                        m_overallWeight = AddWeight(m_overallWeight, lookAtEvent.overallWeight, blend);
                        m_bodyWeight = AddWeight(m_bodyWeight, lookAtEvent.bodyWeight, blend);
                        m_headWeight = AddWeight(m_headWeight, lookAtEvent.headWeight, blend);
                        m_eyesWeight = AddWeight(m_eyesWeight, lookAtEvent.eyesWeight, blend);
                    }
                    else
                    {
                        // The weights are scaled by this event's blend only, and the earlier
                        // totals are dropped.
                        m_overallWeight = lookAtEvent.overallWeight * blend;
                        m_bodyWeight = lookAtEvent.bodyWeight * blend;
                        m_headWeight = lookAtEvent.headWeight * blend;
                        m_eyesWeight = lookAtEvent.eyesWeight * blend;
                    }
                    if (m_numTargets == 0)
                    {
                        m_mainTargetPos = GetMainTargetPosition(lookAtEvent, time, out m_mainTargetPosNoOffset, sampleFlag);
                        m_eyesTargetPos = GetEyesTargetPosition(lookAtEvent, time, out m_eyesTargetPosNoOffset, sampleFlag);
                        // The end test allows a tolerance of 0.001 because time is a float.
                        if (T_EBF8CB7E.FloatEqual(time, lookAtEvent.activeEndTime, 0.001f))
                        {
                            m_reachedEnd = true;
                        }
                    }
                    else
                    {
                        Vector3 mainNoOffset;
                        Vector3 mainPos = GetMainTargetPosition(lookAtEvent, time, out mainNoOffset, sampleFlag);
                        Vector3 eyesNoOffset;
                        Vector3 eyesPos = GetEyesTargetPosition(lookAtEvent, time, out eyesNoOffset, sampleFlag);
                        // Later events move each position part of the way by blend. For example, a
                        // stored (0,0,0), a new (2,0,0) and blend 0.25 give (0.5,0,0).
                        m_mainTargetPos = Vector3.Lerp(m_mainTargetPos, mainPos, blend);
                        m_mainTargetPosNoOffset = Vector3.Lerp(m_mainTargetPosNoOffset, mainNoOffset, blend);
                        m_eyesTargetPos = Vector3.Lerp(m_eyesTargetPos, eyesPos, blend);
                        m_eyesTargetPosNoOffset = Vector3.Lerp(m_eyesTargetPosNoOffset, eyesNoOffset, blend);
                    }
                    m_numTargets++;
                    // Once any contributing event has an eye target, this stays true until reset.
                    m_hasEyeTarget = (m_hasEyeTarget || lookAtEvent.eyesTarget != null);
                    // The eye clamp is taken from the most recent contributing event and is not
                    // blended.
                    m_eyesWeightClamp = lookAtEvent.clampWeightEyes;
                    active = true;
                    return remainingWeight - blend;
                }
            }
            return remainingWeight;
        }

        // Static methods
        private static float AddWeight(float current, float weight, float blend)
        {
            // Example: current 0.8, weight 1 and blend 0.5 give 1.3, which is capped to 1. Only
            // the upper bound is clamped.
            float result = current + weight * blend;
            result = Mathf.Min(result, 1f);
            return result;
        }

        /// <summary>
        /// Uses the eyes target when one is set and otherwise falls back to the main target. Both
        /// paths add eyesOffset, and positionNoOffset receives the position before the offset.
        /// Sub-target sampling is skipped when the name is empty or "(none)".
        /// </summary>
        private static Vector3 GetEyesTargetPosition(T_42CF4D9A lookAtEvent, float time, out Vector3 positionNoOffset, bool sampleFlag)
        {
            Vector3 result = Vector3.zero;
            if (lookAtEvent.eyesTarget != null)
            {
                Vector3 eyesPosition = lookAtEvent.eyesTarget.localPosition;
                if (!string.IsNullOrEmpty(lookAtEvent.eyesSubTarget) && lookAtEvent.eyesSubTarget != "(none)" && lookAtEvent.eyesTarget is T_FD77464D)
                {
                    T_FD77464D eyesTimeline = lookAtEvent.eyesTarget as T_FD77464D;
                    eyesPosition = eyesTimeline.GetTransformPositionAtTime(time, lookAtEvent.eyesSubTarget, sampleFlag);
                }
                positionNoOffset = eyesPosition;
                result = eyesPosition + lookAtEvent.eyesOffset;
            }
            else
            {
                Vector3 targetPosition = lookAtEvent.target.localPosition;
                if (!string.IsNullOrEmpty(lookAtEvent.subTarget) && lookAtEvent.subTarget != "(none)" && lookAtEvent.target is T_FD77464D)
                {
                    T_FD77464D targetTimeline = lookAtEvent.target as T_FD77464D;
                    targetPosition = targetTimeline.GetTransformPositionAtTime(time, lookAtEvent.subTarget, sampleFlag);
                }
                positionNoOffset = targetPosition;
                result = targetPosition + lookAtEvent.eyesOffset;
            }
            return result;
        }

        /// <summary>
        /// Returns zero for both outputs when there is no target. HandleLookAtEvent calls this only
        /// after it has checked that target is not null.
        /// </summary>
        private static Vector3 GetMainTargetPosition(T_42CF4D9A lookAtEvent, float time, out Vector3 positionNoOffset, bool sampleFlag)
        {
            if (lookAtEvent.target != null)
            {
                if (!string.IsNullOrEmpty(lookAtEvent.subTarget) && lookAtEvent.subTarget != "(none)" && lookAtEvent.target is T_FD77464D)
                {
                    T_FD77464D targetTimeline = lookAtEvent.target as T_FD77464D;
                    Vector3 subTargetPosition = targetTimeline.GetTransformPositionAtTime(time, lookAtEvent.subTarget, sampleFlag);
                    Vector3 offset = lookAtEvent.offset;
                    positionNoOffset = subTargetPosition;
                    return subTargetPosition + offset;
                }
                positionNoOffset = lookAtEvent.target.localPosition;
                return lookAtEvent.target.localPosition + lookAtEvent.offset;
            }
            positionNoOffset = Vector3.zero;
            return Vector3.zero;
        }
    }
}
