/*
 * Groups up to four optional keyframe tracks for one channel (position, rotation, look-at and
 * weight) and samples each at a given time. When a track is absent its getter falls back to a
 * neutral value: zero vector for position and look-at, identity for rotation, 1 for weight. The
 * AtTime getters take a point from the track's GetValueAtTime, while the Interpolated getters
 * defer to the track's own interpolation.
 */
using UnityEngine;

namespace Motion
{
	public class MotionChannel
	{
		private MotionPositionTrack m_positionTrack;
		private MotionRotationTrack m_rotationTrack;
		private MotionLookAtTrack m_lookAtTrack;
		private MotionWeightTrack m_weightTrack;
		/// <summary>
		/// Only the references are dropped; the tracks themselves are untouched and may still be
		/// held elsewhere, and ValueMode keeps its value.
		/// </summary>
		public void Clear()
		{
			this.m_positionTrack = null;
			this.m_rotationTrack = null;
			this.m_lookAtTrack = null;
			this.m_weightTrack = null;
		}
		/// <summary>
		/// Stored only; nothing in this class reads it.
		/// </summary>
		public MotionAnimationValueMode ValueMode { get; set;}
		public MotionPositionTrack PositionTrack
		{
			get
			{
				return this.m_positionTrack;
			}
			set
			{
				this.m_positionTrack = value;
			}
		}
		public Vector3 GetPositionAtTime(float time)
		{
			Vector3 result;
			if (this.m_positionTrack != null)
			{
				PositionPoint point = this.m_positionTrack.GetValueAtTime(time);
				result = point.Value;
			}
			else
			{
				result = Vector3.zero;
			}
			return result;
		}
		public Vector3 GetInterpolatedPositionAtTime(float time)
		{
			Vector3 result;
			if (this.m_positionTrack != null)
			{
				result = this.m_positionTrack.GetInterpolatedValueAtTime(time);
			}
			else
			{
				result = Vector3.zero;
			}
			return result;
		}
		/// <summary>
		/// True only when the first stored point's time is at or before time, so a first point at
		/// 0.5 and a time of 0.2 give false; a null or empty point list also gives false.
		/// </summary>
		public bool HasPositionBeforeOrAtTime(float time)
		{
			bool result;
			if (!this.HasPositionTrack)
			{
				result = false;
			}
			else if (this.m_positionTrack.Points != null && this.m_positionTrack.Points.Count > 0 && this.m_positionTrack.Points[0].Time <= time)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		public bool HasPositionTrack
		{
			get
			{
				return this.m_positionTrack != null;
			}
		}
		public MotionRotationTrack RotationTrack
		{
			get
			{
				return this.m_rotationTrack;
			}
			set
			{
				this.m_rotationTrack = value;
			}
		}
		public Quaternion GetRotationAtTime(float time)
		{
			Quaternion result;
			if (this.m_rotationTrack != null)
			{
				RotationPoint point = this.m_rotationTrack.GetValueAtTime(time);
				// A null point from GetValueAtTime yields identity rather than an error.
				if (point != null)
				{
					result = point.Value;
				}
				else
				{
					result = Quaternion.identity;
				}
			}
			else
			{
				result = Quaternion.identity;
			}
			return result;
		}
		public Quaternion GetInterpolatedRotationAtTime(float time)
		{
			Quaternion result;
			if (this.m_rotationTrack != null)
			{
				result = this.m_rotationTrack.GetInterpolatedValueAtTime(time);
			}
			else
			{
				result = Quaternion.identity;
			}
			return result;
		}
		public bool HasRotationTrack
		{
			get
			{
				return this.m_rotationTrack != null;
			}
		}
		public MotionLookAtTrack LookAtTrack
		{
			get
			{
				return this.m_lookAtTrack;
			}
			set
			{
				this.m_lookAtTrack = value;
			}
		}
		public Vector3 GetLookAtAtTime(float time)
		{
			Vector3 result;
			if (this.m_lookAtTrack == null)
			{
				result = Vector3.zero;
			}
			else
			{
				LookAtPoint point = this.m_lookAtTrack.GetValueAtTime(time);
				result = ((point != null) ? point.Value : Vector3.zero);
			}
			return result;
		}
		public Vector3 GetInterpolateLookAtAtTime(float time)
		{
			Vector3 result;
			if (this.m_lookAtTrack == null)
			{
				result = Vector3.zero;
			}
			else
			{
				result = this.m_lookAtTrack.GetInterpolatedValueAtTime(time);
			}
			return result;
		}
		public bool HasLookAtTrack
		{
			get
			{
				return this.m_lookAtTrack != null;
			}
		}
		public MotionWeightTrack WeightTrack
		{
			get
			{
				return this.m_weightTrack;
			}
			set
			{
				this.m_weightTrack = value;
			}
		}
		public float GetWeightAtTime(float time)
		{
			float result;
			if (this.m_weightTrack != null)
			{
				ALDELIX.Sample<float> point = this.m_weightTrack.GetValueAtTime(time);
				result = point.Value;
			}
			else
			{
				// A missing weight track means full weight, 1, not 0.
				result = 1f;
			}
			return result;
		}
		public bool HasWeightTrack
		{
			get
			{
				return this.m_weightTrack != null;
			}
		}
	}
}
