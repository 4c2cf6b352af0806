/*
 * Produces a random shake vector that follows the timeline. GenerateShakeOffsets reads the current
 * time through mode and rebuilds the sample list with BuildOffsets whenever duration, a per-axis
 * magnitude or timesPerSecond differs from its cached copy. It then interpolates between the two
 * samples around the elapsed time and stores the result in currentShake. UpdateTime zeroes
 * currentShake when _1A93291DB rejects the time. Setting magnitude or timesPerSecond asks an owner
 * of type T_35BF8C49 to run UpdateShake at the current time.
 */
using System;
using System.Collections.Generic;
using GALROLIA3;
using ALDELIX;
using UnityEngine;

using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	public class T_572354F6 : T_7EEB648C
	{
		public float magnitude
		{
			get
			{
				return m_magnitude;
			}

			set
			{
				m_magnitude = value;
				if( owner is T_35BF8C49 )
				{
					( owner as T_35BF8C49 ).UpdateShake(mode.GetTimeline().CurrentTime, true);
				}
			}
		}

		public int timesPerSecond
		{
			get
			{
				return m_timesPerSecond;
			}

			set
			{
				m_timesPerSecond = value;
				if( owner is T_35BF8C49 )
				{
					( owner as T_35BF8C49 ).UpdateShake(mode.GetTimeline().CurrentTime, true);
				}
			}
		}

		public float xMagnitude { get; set; }

		public float zMagnitude { get; set; }

		public float yMagnitude { get; set; }

		public Vector3 currentShake { get; set; }

		protected override void UpdateTime( T_156BDACC.TimelineInfo timelineInfo )
		{
			base.UpdateTime(timelineInfo);

			if( !_1A93291DB( timelineInfo.CurrentTime ) )
			{
				currentShake = Vector3.zero;
				return;
			}
		}

		List<Vector3> m_offsets;
		float m_magnitude;
		int m_timesPerSecond;

		float m_cachedDuration;
		float m_cachedXMagnitude;
		float m_cachedZMagnitude;
		float m_cachedYMagnitude;
		float m_cachedTimesPerSecond;

		public void GenerateShakeOffsets()
		{
			var timeline = mode.GetTimeline();
			
			if( timeline == null )
			{
				return;
			}

			var currentTime = timeline.CurrentTime;

			// Rebuild whenever an input that shapes the list differs from what BuildOffsets last
			// cached; magnitude is not among these inputs, so changing it keeps the same samples.
			if( m_offsets == null ||
				m_cachedDuration != duration ||
				m_cachedXMagnitude != xMagnitude ||
				m_cachedZMagnitude != zMagnitude ||
				m_cachedYMagnitude != yMagnitude ||
				m_cachedTimesPerSecond != timesPerSecond )
            {
				BuildOffsets();
            }

			var elapsed = currentTime - startTime;
			// Samples are 1/timesPerSecond apart: with 10 per second and elapsed 0.37, index is 3,
			// so samples 3 and 4 are blended.
			var index = ( int )( elapsed * timesPerSecond );

			// With no following sample, as at the end of the list, currentShake keeps its previous
			// value.
			if( index + 1 < m_offsets.Count )
			{
				var from = m_offsets[index];
				var to = m_offsets[index + 1];

				var fromTime = ( float )index / ( float )timesPerSecond;
				var toTime = ( float )( index + 1 ) / ( float )timesPerSecond;

				var sinceFrom = elapsed - fromTime;
				var span = toTime - fromTime;

				var invSpan = 1f / span;

				// t runs from 0 to 1 across one span; in the example fromTime is 0.3 and toTime is
				// 0.4, so t = 0.07 / 0.1 = 0.7.
				var t = invSpan * sinceFrom;

				currentShake = Vector3.Lerp( from, to, t );
			}
		}

		T_35BF8C49 ownerCamera
		{
			get
			{
				return owner as T_35BF8C49;
			}
		}

		void BuildOffsets()
		{
			// Caching the inputs here is what lets GenerateShakeOffsets detect a change by plain
			// comparison.
			m_offsets = new List<Vector3>();
			m_cachedDuration = duration;
			m_cachedXMagnitude = xMagnitude;
			m_cachedZMagnitude = zMagnitude;
			m_cachedYMagnitude = yMagnitude;
			m_cachedTimesPerSecond = timesPerSecond;

			// One sample per tick: duration 2 at 10 per second gives 20 samples. Each axis is
			// drawn uniformly within plus or minus half its magnitude, so xMagnitude 4 gives x in
			// [-2, 2].
			var count = ( int )( duration * timesPerSecond );
			for( int i = 0; i < count; ++i )
			{
				var offset = new Vector3();

				offset.x = UnityEngine.Random.Range( -m_cachedXMagnitude * 0.5f, m_cachedXMagnitude * 0.5f );
				offset.z = UnityEngine.Random.Range( -m_cachedZMagnitude * 0.5f, m_cachedZMagnitude * 0.5f );
				offset.y = UnityEngine.Random.Range( -m_cachedYMagnitude * 0.5f, m_cachedYMagnitude * 0.5f );

				m_offsets.Add( offset );
			}
		}
	}
}
