/*
 * Tolerance comparisons for floats, doubles, vectors and quaternions. Vector and quaternion
 * equality holds only when every component passes FloatEqual.
 */
using UnityEngine;

namespace CoreUtils
{
    public class CompareFloatingPoint
    {
        public const float c_defaultEpsilon = 0.001f;
        
        /// <summary>
        /// With the default float.Epsilon the interval around an ordinary b is narrower than one
        /// float step, so the result is in effect exact equality. Pass a tolerance instead: a =
        /// 1.0005, b = 1, epsilon 0.001 gives true.
        /// </summary>
        public static bool FloatEqual(float a, float b, float epsilon = float.Epsilon)
        {
            return a == b || (a > b - epsilon && a < b + epsilon);
        }

        /// <summary>
        /// Accepts a slightly below b: with the default 0.001, a = 0.9995 and b = 1 returns true.
        /// </summary>
        public static bool FloatGreaterThanOrEqualTo(float a, float b, float epsilon = c_defaultEpsilon)
        {
            return a >= b - epsilon;
        }

        public static bool FloatLessThanOrEqualTo(float a, float b, float epsilon = c_defaultEpsilon)
        {
            return a <= b + epsilon;
        }

        public static bool DoubleEqual(double a, double b, double epsilon = double.Epsilon)
        {
            return a == b || (a > b - epsilon && a < b + epsilon);
        }

        public static bool Vector3Equal(Vector3 a, Vector3 b, float epsilon = float.Epsilon)
        {
            return FloatEqual(a.x, b.x, epsilon) && FloatEqual(a.y, b.y, epsilon) && FloatEqual(a.z, b.z, epsilon);
        }

        public static bool QuaternionEqual(Quaternion a, Quaternion b, float epsilon = float.Epsilon)
        {
            return FloatEqual(a.x, b.x, epsilon) && FloatEqual(a.y, b.y, epsilon) &&
                   FloatEqual(a.z, b.z, epsilon) && FloatEqual(a.w, b.w, epsilon);
        }
    }
}
