/*
 * Holds rotation keyframes in the base list _1DA6CCC00 and samples them. Interpolation blends the
 * two keys either side of a time through QuaternionUtils.Blend and caches the segment in
 * m_lastIndex, so queries in time order resume the scan. Sample info reports a key's stored count
 * and weight.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace Motion
{
	public class MotionRotationTrack : ALDELIX.T_653D51BC<RotationPoint>
	{
		private List<Quaternion> m_rotations = new List<Quaternion>();
		private List<float> m_weights = new List<float>();
		private int m_lastIndex = -1;
		public Quaternion GetInterpolatedValueAtTime(float time)
		{
			if (base._1DA6CCC00 == null || base._1DA6CCC00.Count == 0)
			{
				return Quaternion.identity;
			}
			RotationPoint prev = base._1DA6CCC00[0];
			RotationPoint next = base._1DA6CCC00[0];
			if (base._1DA6CCC00[base._1DA6CCC00.Count - 1].Time <= time)
			{
				return base._1DA6CCC00[base._1DA6CCC00.Count - 1].Value;
			}
			// Times less than 1/60 s after the first key, and any time before it, return the first
			// key unblended.
			if (time - prev.Time < 0.016666668f)
			{
				return prev.Value;
			}
			int startIndex = 1;
			// The cached segment becomes the scan start only if its key is at or before time
			// within 0.0001; going back to an earlier time restarts the scan at 1.
			if (this.m_lastIndex != -1)
			{
				if (base._1DA6CCC00[this.m_lastIndex].Time < time || MathUtils.FloatEqual(base._1DA6CCC00[this.m_lastIndex].Time, time, 0.0001f))
				{
					startIndex = this.m_lastIndex;
				}
			}
			for (int i = startIndex; i < base._1DA6CCC00.Count; i++)
			{
				if (base._1DA6CCC00[i].Time < time || MathUtils.FloatEqual(base._1DA6CCC00[i].Time, time, 0.0001f))
				{
					prev = base._1DA6CCC00[i];
					startIndex = i;
				}
				else
				{
					next = base._1DA6CCC00[i];
					break;
				}
			}
			if (prev == base._1DA6CCC00[0])
			{
				startIndex = 0;
			}
			this.m_lastIndex = startIndex;
			// A next key flagged IgnoreInterpolate makes the track step, holding the previous
			// value until that key is reached.
			if (prev != null && (next == null || next.IgnoreInterpolate))
			{
				return prev.Value;
			}
			if (prev != null && next != null)
			{
				float duration = next.Time - prev.Time;
				float invDuration = 1f / duration;
				this.m_rotations.Clear();
				this.m_weights.Clear();
				this.m_rotations.Add(prev.Value);
				this.m_rotations.Add(next.Value);
				float elapsed = time - prev.Time;
				// With prev at 1.0, next at 2.0 and time 1.25, t is 0.25, and weights 0.25 and
				// 0.75 go to Blend in the order of m_rotations.
				float t = elapsed * invDuration;
				float inverseT = 1f - t;
				this.m_weights.Add(t);
				this.m_weights.Add(inverseT);
				return QuaternionUtils.Blend(this.m_rotations, this.m_weights);
			}
			return Quaternion.identity;
		}
		public void GetSampleInfoAtTime(float time, ref int numSamples, ref float combinedWeight)
		{
			if (base._1DA6CCC00 == null || base._1DA6CCC00.Count == 0)
			{
				return;
			}
			// Uses the last key strictly before time, or the first key if none is; keys at 0 and 1
			// with time 1 pick the key at 0, and an empty track leaves the refs as passed in.
			RotationPoint found = base._1DA6CCC00[0];
			foreach (RotationPoint point in base._1DA6CCC00)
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
		public void AddPoint(float time, Quaternion value, int numSamples, float combinedWeight)
		{
			RotationPoint point = new RotationPoint();
			point.Time = time;
			point.Value = value;
			point.NumSamples = numSamples;
			point.CombinedWeight = combinedWeight;
			base.AddPoint(point);
		}
	}
}
