/*
 * Defines timed sample types: a non-generic base with a time stamp and an element type, and a
 * generic base that adds a typed value and a flag to skip interpolation. Concrete Vector3,
 * Quaternion and float samples derive from these, and the blended and accumulated ones also record
 * a sample count and a combined weight.
 */
using System;
using UnityEngine;

namespace ALDELIX
{
    #region Samples
    public abstract class Sample
    {
        public float Time { get; set; }
        public abstract Type ElementType { get; }
    }

    public abstract class Sample<T> : Sample
    {
        /// <summary>
        /// Returns typeof(T), so code holding only the non-generic base can tell what kind of Value
        /// the sample carries.
        /// </summary>
        public override Type ElementType { get { return typeof(T); } }
        public T Value { get; set; }
        public bool IgnoreInterpolate { get; set; }
    }

    public class Vector3Sample : Sample<Vector3> { }

    public class BlendedVector3Sample : Sample<Vector3>
    {
        [BRAROTOR.PropertyTagC]
        public int NumSamples { get; set; }
        [BRAROTOR.PropertyTagC]
        public float CombinedWeight { get; set; }
    }

    public class BlendedQuaternionSample : Sample<Quaternion>
    {
        [BRAROTOR.PropertyTagC]
        public int NumSamples { get; set; }
        [BRAROTOR.PropertyTagC]
        public float CombinedWeight { get; set; }
    }

    public class FloatSample : Sample<float> { }

    public class AccumulatedVector3Sample : Vector3Sample
    {
        [BRAROTOR.PropertyTagC]
        public int NumSamples { get; set; }
        [BRAROTOR.PropertyTagC]
        public float CombinedWeight { get; set; }
    }

    public class ScalarSample : Sample<float> { }

    public class CustomSample : T_2666526C { }
    #endregion
}
