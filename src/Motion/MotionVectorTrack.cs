/*
 * Holds Vector3 keyframes in the base list _1DA6CCC00 and interpolates between the keys either
 * side of a time with Vector3.Slerp. It also reports per-key sample info and adds points. Unlike
 * the rotation track it caches no segment, so each interpolation scans from the second key.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace Motion
{
	public class MotionVectorTrack : ALDELIX.T_653D51BC<VectorPoint>
	{
		private List<Vector3> m_values = new List<Vector3>();
		public Vector3 GetInterpolatedValueAtTime(float time)
		{
			if (base._1DA6CCC00 == null || base._1DA6CCC00.Count == 0)
			{
				return Vector3.zero;
			}
			VectorPoint prev = base._1DA6CCC00[0];
			VectorPoint next = base._1DA6CCC00[0];
			if (base._1DA6CCC00[base._1DA6CCC00.Count - 1].Time <= time)
			{
				return base._1DA6CCC00[base._1DA6CCC00.Count - 1].Value;
			}
			// Up to 1/60 s after the first key, or at any time before it, the first key's value is
			// returned.
			if (time - prev.Time < 0.016666668f)
			{
				return prev.Value;
			}
			for (int i = 1; i < base._1DA6CCC00.Count; i++)
			{
				if (base._1DA6CCC00[i].Time < time || MathUtils.FloatEqual(base._1DA6CCC00[i].Time, time, 0.0001f))
				{
					prev = base._1DA6CCC00[i];
				}
				else
				{
					next = base._1DA6CCC00[i];
					break;
				}
			}
			if (prev != null && next == null)
			{
				return prev.Value;
			}
			if (prev != null && next != null)
			{
				float duration = next.Time - prev.Time;
				float invDuration = 1f / duration;
				this.m_values.Clear();
				this.m_values.Add(prev.Value);
				this.m_values.Add(next.Value);
				float elapsed = time - prev.Time;
				float t = elapsed * invDuration;
				// Slerp turns the direction and changes the length linearly; keys at 2 and 4 with
				// time 3 give t 0.5, halfway between them.
				return Vector3.Slerp(this.m_values[0], this.m_values[1], t);
			}
			return Vector3.zero;
		}
		public void GetSampleInfoAtTime(float time, ref int numSamples, ref float combinedWeight)
		{
			if (base._1DA6CCC00 == null || base._1DA6CCC00.Count == 0)
			{
				return;
			}
			// Same rule as the rotation track: the last key strictly before time, otherwise the
			// first; an empty track leaves the refs unchanged.
			VectorPoint found = base._1DA6CCC00[0];
			foreach (VectorPoint point in base._1DA6CCC00)
			{
				if (point.Time < time)
				{
					found = point;
					continue;
				}
				break;
			}
			if (found == null)
			{
				return;
			}
			numSamples = found.NumSamples;
			combinedWeight = found.CombinedWeight;
		}
		public void AddPoint(float time, Vector3 value, int numSamples, float combinedWeight)
		{
			VectorPoint point = new VectorPoint();
			point.Time = time;
			point.Value = value;
			point.NumSamples = numSamples;
			point.CombinedWeight = combinedWeight;
			base.AddPoint(point);
		}
	}
}
