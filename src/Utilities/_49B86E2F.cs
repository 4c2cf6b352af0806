/*
 * Turns a progress value t into an eased value and applies it to floats and vectors. Float picks
 * one easing helper per InterpolationMode and calls it with start 0 and change 1. V3 feeds that
 * eased fraction into a linear blend of two vectors. No step clamps t, so values outside 0..1
 * extrapolate the curve, and the back and elastic shapes leave 0..1 partway through. LerpValue
 * stands apart: a step toward a target that advances by Time.deltaTime on each call.
 */
using UnityEngine;

namespace Utilities
{
    /// <summary>
    /// Members get implicit integers from 0 in declaration order, so inserting or reordering one
    /// changes the number behind every later name wherever the value is stored as an integer; Float
    /// has a case for each member.
    /// </summary>
    public enum InterpolationMode
    {
        None,

        InOutCubic,
        InOutQuintic,

        InQuintic,
        InQuartic,
        InCubic,
        InQuadratic,
        OutQuintic,
        OutQuartic,
        OutCubic,
        OutInCubic,
        OutInQuartic,

        BackInCubic,
        BackInQuartic,
        OutBackCubic,
        OutBackQuartic,

        OutElasticSmall,
        OutElasticBig,
        InElasticSmall,
        InElasticBig,

        InSine,
        OutSine,
        InOutSine,
        InElastic,
        OutElastic,
        InBack,
        OutBack
    }
    public class Interpolation
    {
        /// <summary>
        /// Because each helper gets start 0 and change 1, every mode gives 0 at t = 0 and 1, up to
        /// float rounding, at t = 1; only the path between differs.
        /// </summary>
        public static float Float(float t, InterpolationMode mode)
        {
            float num = 0f;
            switch (mode)
                    {
                case InterpolationMode.None:
                    num = Linear(t, 0f, 1f);
                    break;
                case InterpolationMode.InOutCubic:
                    num = InOutCubic(t, 0f, 1f);
                    break;
                case InterpolationMode.InOutQuintic:
                    num = InOutQuintic(t, 0f, 1f);
                    break;
                case InterpolationMode.InQuintic:
                    num = InQuintic(t, 0f, 1f);
                    break;
                case InterpolationMode.InQuartic:
                    num = InQuartic(t, 0f, 1f);
                    break;
                case InterpolationMode.InCubic:
                    num = InCubic(t, 0f, 1f);
                    break;
                case InterpolationMode.InQuadratic:
                    num = InQuadratic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutQuintic:
                    num = OutQuintic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutQuartic:
                    num = OutQuartic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutCubic:
                    num = OutCubic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutInCubic:
                    num = OutInCubic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutInQuartic:
                    num = OutInQuartic(t, 0f, 1f);
                    break;
                case InterpolationMode.BackInCubic:
                    num = BackInCubic(t, 0f, 1f);
                    break;
                case InterpolationMode.BackInQuartic:
                    num = BackInQuartic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutBackCubic:
                    num = OutBackCubic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutBackQuartic:
                    num = OutBackQuartic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutElasticSmall:
                    num = OutElasticSmall(t, 0f, 1f);
                    break;
                case InterpolationMode.OutElasticBig:
                    num = OutElasticBig(t, 0f, 1f);
                    break;
                case InterpolationMode.InElasticSmall:
                    num = InElasticSmall(t, 0f, 1f);
                    break;
                case InterpolationMode.InElasticBig:
                    num = InElasticBig(t, 0f, 1f);
                    break;
                case InterpolationMode.InSine:
                    num = InSine(t, 0f, 1f);
                    break;
                case InterpolationMode.OutSine:
                    num = OutSine(t, 0f, 1f);
                    break;
                case InterpolationMode.InOutSine:
                    num = InOutSine(t, 0f, 1f);
                    break;
                case InterpolationMode.InElastic:
                    num = InElastic(t, 0f, 1f);
                    break;
                case InterpolationMode.OutElastic:
                    num = OutElastic(t, 0f, 1f);
                    break;
                case InterpolationMode.InBack:
                    num = InBack(t, 0f, 1f);
                    break;
                case InterpolationMode.OutBack:
                    num = OutBack(t, 0f, 1f);
                    break;
                // Reached only for an integer cast to InterpolationMode outside its declared
                // members, and then returns 0 whatever t is.
                default:
                    num = 0f;
                    break;
            }
            return num;
        }

        /// <summary>
        /// The eased fraction is not clamped, so overshooting modes overshoot in space too:
        /// OutBackCubic at t = 0.5 gives 1.25, taking from (0,0,0) to (4,0,0) to (5,0,0).
        /// </summary>
        public static Vector3 V3(Vector3 from, Vector3 to, float t, InterpolationMode mode)
        {
            float num = Float(t, mode);
            return (1f - num) * from + num * to;
        }

        /// <summary>
        /// Steps by Time.deltaTime times speedUp when rising or speedDown when falling, so speeds
        /// are per second; the clamp stops it from passing target. Example: current 0.9, target 1,
        /// speedUp 2, deltaTime 0.1 gives 1.1, clamped to 1.
        /// </summary>
        public static float LerpValue(float current, float target, float speedUp, float speedDown)
        {
            if (current == target)
            {
                return target;
            }
            if (current < target)
            {
                return Mathf.Clamp(current + Time.deltaTime * speedUp, float.NegativeInfinity, target);
            }
            return Mathf.Clamp(current - Time.deltaTime * speedDown, target, float.PositiveInfinity);
        }

        private static float Linear(float t, float start, float change)
        {
            return start + change * t;
        }

        /// <summary>
        /// Zero slope at both ends; t = 0.5 gives -0.25 + 0.75 = 0.5.
        /// </summary>
        private static float InOutCubic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (-2f * num2 + 3f * num);
        }

        /// <summary>
        /// Same midpoint as InOutCubic (0.1875 - 0.9375 + 1.25 = 0.5), but the second derivative is
        /// also zero at both ends, so it is flatter there.
        /// </summary>
        private static float InOutQuintic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (6f * num2 * num + -15f * num * num + 10f * num2);
        }

        private static float InQuintic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (num2 * num);
        }

        private static float InQuartic(float t, float start, float change)
        {
            float num = t * t;
            return start + change * (num * num);
        }

        private static float InCubic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * num2;
        }

        private static float InQuadratic(float t, float start, float change)
        {
            float num = t * t;
            return start + change * num;
        }

        /// <summary>
        /// The expanded polynomial equals 1 - (1 - t)^5; OutQuartic and OutCubic below are 1 - (1 -
        /// t)^4 and 1 - (1 - t)^3 in the same way.
        /// </summary>
        private static float OutQuintic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (num2 * num + -5f * num * num + 10f * num2 + -10f * num + 5f * t);
        }

        private static float OutQuartic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (-1f * num * num + 4f * num2 + -6f * num + 4f * t);
        }

        private static float OutCubic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (num2 + -3f * num + 3f * t);
        }

        /// <summary>
        /// Slope is 3 at both ends and 0 at t = 0.5, where the value is 0.5 - 1.5 + 1.5 = 0.5:
        /// fast, flat, then fast.
        /// </summary>
        private static float OutInCubic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (4f * num2 + -6f * num + 3f * t);
        }

        /// <summary>
        /// Also gives 0.5 at t = 0.5 (0.75 - 2.25 + 2); the slope is 4 at both ends and -0.5 at the
        /// middle, so the value briefly runs backward there.
        /// </summary>
        private static float OutInQuartic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (6f * num2 + -9f * num + 4f * t);
        }

        /// <summary>
        /// Dips below 0 first: the minimum is at t = 0.5, where 0.5 - 0.75 = -0.25, and since the
        /// value is t^2(4t - 3), it is back at 0 at t = 0.75.
        /// </summary>
        private static float BackInCubic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (4f * num2 + -3f * num);
        }

        private static float BackInQuartic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (2f * num * num + 2f * num2 + -3f * num);
        }

        /// <summary>
        /// Equals 1 - BackInCubic(1 - t), so it peaks above 1 at t = 0.5 with 0.5 - 2.25 + 3 = 1.25
        /// and reaches 1 with zero slope.
        /// </summary>
        private static float OutBackCubic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (4f * num2 + -9f * num + 6f * t);
        }

        /// <summary>
        /// t = 0.5 gives -0.125 + 1.25 - 3.75 + 4 = 1.375, a larger overshoot than OutBackCubic.
        /// </summary>
        private static float OutBackQuartic(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (-2f * num * num + 10f * num2 + -15f * num + 8f * t);
        }

        /// <summary>
        /// Coefficients sum to 1, so it ends at 1, but it passes above and below on the way: about
        /// 1.169 at t = 0.2 and 0.906 at t = 0.5.
        /// </summary>
        private static float OutElasticSmall(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (33f * num2 * num + -106f * num * num + 126f * num2 + -67f * num + 15f * t);
        }

        private static float OutElasticBig(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (56f * num2 * num + -175f * num * num + 200f * num2 + -100f * num + 20f * t);
        }

        /// <summary>
        /// Coefficients sum to 1; near 0 the -5t^2 term dominates, so t = 0.1 gives about -0.024,
        /// while t = 0.5 gives 0.09375.
        /// </summary>
        private static float InElasticSmall(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (33f * num2 * num + -59f * num * num + 32f * num2 + -5f * num);
        }

        private static float InElasticBig(float t, float start, float change)
        {
            float num = t * t;
            float num2 = num * t;
            return start + change * (56f * num2 * num + -105f * num * num + 60f * num2 + -10f * num);
        }

        /// <summary>
        /// This and every helper below first subtract start from change, so their third argument
        /// acts as an end value rather than a change; with Float's start 0 the two readings agree.
        /// Here t = 0.5 gives 1 - cos(π/4) ≈ 0.293.
        /// </summary>
        private static float InSine(float t, float start, float change)
        {
            change -= start;
            return -change * Mathf.Cos(t / 1f * (Mathf.PI / 2f)) + change + start;
        }

        private static float OutSine(float t, float start, float change)
        {
            change -= start;
            return change * Mathf.Sin(t / 1f * (Mathf.PI / 2f)) + start;
        }

        private static float InOutSine(float t, float start, float change)
        {
            change -= start;
            return -change / 2f * (Mathf.Cos(Mathf.PI * t / 1f) - 1f) + start;
        }

        /// <summary>
        /// num is 1, so dividing t by it changes nothing; num2 (0.3) divides the sine argument,
        /// num4 scales the whole term and num3 shifts the phase.
        /// </summary>
        private static float InElastic(float t, float start, float change)
        {
            change -= start;
            float num = 1f;
            float num2 = num * 0.3f;
            float num3 = 0f;
            float num4 = 0f;
            // Endpoints return directly because the exponential factor is 2^-10, not 0, at t = 0,
            // so the formula alone would not land exactly on start.
            if (t == 0f)
            {
                return start;
            }
            if ((t = t / num) == 1f)
            {
                return start + change;
            }
            // num4 is 0 on entry, so this branch is taken, setting num4 to change and num3 to 0.3
            // / 4 = 0.075.
            if (num4 == 0f || num4 < Mathf.Abs(change))
            {
                num4 = change;
                num3 = num2 / 4f;
            }
            else
            {
                num3 = num2 / 6.2831855f * Mathf.Asin(change / num4);
            }
            // C# evaluates left to right, so t -= 1 applies before the sine reads t; t then runs
            // from -1 to 0 and the envelope grows toward the end. At t = 0.5 it is 2^-5, bounding
            // the value within 1/32 of 0.
            return -(num4 * Mathf.Pow(2f, 10f * (t -= 1f)) * Mathf.Sin((t * num - num3) * 6.2831855f / num2)) + start;
        }

        private static float OutElastic(float t, float start, float change)
        {
            change -= start;
            float num = 1f;
            float num2 = num * 0.3f;
            float num3 = 0f;
            float num4 = 0f;
            if (t == 0f)
            {
                return start;
            }
            if ((t = t / num) == 1f)
            {
                return start + change;
            }
            if (num4 == 0f || num4 < Mathf.Abs(change))
            {
                num4 = change;
                num3 = num2 / 4f;
            }
            else
            {
                num3 = num2 / 6.2831855f * Mathf.Asin(change / num4);
            }
            // Here t is not shifted: the envelope 2^(-10t) decays from 1, so at t = 0.5 the value
            // stays within 1/32 of start + change.
            return num4 * Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * num - num3) * 6.2831855f / num2) + change + start;
        }

        /// <summary>
        /// The bracket (2.70158t - 1.70158) is negative until t ≈ 0.63, so the value dips below 0
        /// first; t = 0.5 gives 0.25 × (1.35079 - 1.70158) ≈ -0.088.
        /// </summary>
        private static float InBack(float t, float start, float change)
        {
            change -= start;
            t /= 1f;
            float num = 1.70158f;
            return change * t * t * ((num + 1f) * t - num) + start;
        }

        /// <summary>
        /// With t shifted to run from -1 to 0, the result is 0 at t = 0 and 1 at t = 1,
        /// overshooting between: t = 0.5 gives 0.25 × 0.35079 + 1 ≈ 1.088.
        /// </summary>
        private static float OutBack(float t, float start, float change)
        {
            float num = 1.70158f;
            change -= start;
            t = t / 1f - 1f;
            return change * (t * t * ((num + 1f) * t + num) + 1f) + start;
        }
    }
}
