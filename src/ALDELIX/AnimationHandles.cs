using UnityEngine;
using GALROLIA3;
using System.Collections.Generic;

namespace ALDELIX
{
	/// <summary>
	/// Keyframed Vector3 track. Values come from the point before the query time and the point
	/// after it.
	/// </summary>
	public class Vector3Animation : T_653D51BC<T_AC267A21>
	{
		public Vector3 GetInterpolatedValueAtTime(float checkTime)
		{
			// Index 0 is read without a check, so the track must hold at least one point.
			T_AC267A21 left = _1DA6CCC00[0];
			T_AC267A21 right = _1DA6CCC00[0];

			if (_1DA6CCC00[_1DA6CCC00.Count - 1].Time <= checkTime)	// if we're after the last animation, just return the final position
			{
				return _1DA6CCC00[_1DA6CCC00.Count - 1].Value;
			}

			// quick pre-cache of at least the first frame
			if ((checkTime - left.Time) < 0.033333335f)	// to avoid interpolation calculations if we exceed on the smallest exposure frame
				return left.Value;

			// Keys must be sorted by time in ascending order. The scan stops at the first key
			// whose time is at or after checkTime.
			for (int pointIdx = 1; pointIdx < _1DA6CCC00.Count; ++pointIdx)	// check all the points until we find when we've exceeded the checkTime
			{
				if (_1DA6CCC00[pointIdx].Time < checkTime)
				{
					left = _1DA6CCC00[pointIdx];
				}
				else
				{
					right = _1DA6CCC00[pointIdx];
					break;
				}
			}

			if (left != null)
			{
				// A right key marked IgnoreInterpolate makes the value hold at the left key until
				// that key is reached.
				if (right == null || right.IgnoreInterpolate)
					return left.Value;
			}

			if (left != null && right != null)
			{
				float timeBetw = right.Time - left.Time;
				// If two keys share a time, timeBetw is 0 and this becomes infinity.
				float inv_timeBetw = 1f / timeBetw;

				List<Vector3> pos = new List<Vector3>();
				List<float> posWeights = new List<float>();
				pos.Add(left.Value);
				pos.Add(right.Value);

				float betw = checkTime - left.Time;

				// For keys at 1 s and 3 s and a query at 1.5 s, betw = 0.5 and the weights are
				// 0.75 for left and 0.25 for right.
				float cvalue_time = betw * inv_timeBetw;
				float t_value_time = 1f - (betw * inv_timeBetw);
				posWeights.Add(t_value_time);
				posWeights.Add(cvalue_time);

				return T_DBF67E56.Blend(pos, posWeights);
			}

			return Vector3.zero;
		}

		public void AddPoint(float time, Vector3 value)
		{
			T_1426AD0C poi = new T_1426AD0C();
			poi.Time = time;
			poi.Value = value;
			base.AddPoint(poi);
		}
	}

	/// <summary>
	/// Float version of the Vector3 track, with the same key scan and weighting. It has no
	/// IgnoreInterpolate step.
	/// </summary>
	public class FloatAnimation : T_653D51BC<Sample<float>>
	{
		public float GetInterpolatedValueAtTime(float checkTime)
		{
			Sample<float> left = _1DA6CCC00[0];
			Sample<float> right = _1DA6CCC00[0];

			if (_1DA6CCC00[_1DA6CCC00.Count - 1].Time <= checkTime)	// if we're after the last animation, just return the final position
			{
				return _1DA6CCC00[_1DA6CCC00.Count - 1].Value;
			}

			// quick pre-cache of at least the first frame
			if ((checkTime - left.Time) < 0.033333335f)	// to avoid interpolation calculations if we exceed on the smallest exposure frame
				return left.Value;

			for (int pointIdx = 1; pointIdx < _1DA6CCC00.Count; ++pointIdx)	// check all the points until we find when we've exceeded the checkTime
			{
				if (_1DA6CCC00[pointIdx].Time < checkTime)
				{
					left = _1DA6CCC00[pointIdx];
				}
				else
				{
					right = _1DA6CCC00[pointIdx];
					break;
				}
			}

			if (left != null && right == null)
				return left.Value;

			if (left != null && right != null)
			{
				float timeBetw = right.Time - left.Time;
				float inv_timeBetw = 1f / timeBetw;

				List<float> pos = new List<float>();
				List<float> posWeights = new List<float>();
				pos.Add(left.Value);
				pos.Add(right.Value);

				float betw = checkTime - left.Time;

				float cvalue_time = betw * inv_timeBetw;
				float t_value_time = 1f - (betw * inv_timeBetw);
				posWeights.Add(cvalue_time);
				posWeights.Add(t_value_time);

				return T_DBF67E56.Blend(pos, posWeights);
			}

			return 0f;
		}
	}
}
