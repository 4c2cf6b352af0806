/*
 * Scales playback speed so the animation's forward root motion over the event covers the distance
 * from origin to destination. _14B09EB8C recomputes through UpdateSpeedScale and returns
 * m_speedScale, which starts at 1.
 */
using System;
using UnityEngine;
using ALDELIX;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	public class T_8E76DC4F : T_90901777
	{
		float m_cachedStartTime;
		float m_cachedDuration;
		float m_speedScale = 1.0f;

		[T_F7663028]
		public T_8F250E48 origin { get; set; }

		[T_F7663028]
		public T_8F250E48 destination { get; set; }

		public override float _14B09EB8C()
		{
			UpdateSpeedScale();

			return m_speedScale;
		}

		void UpdateSpeedScale()
		{
			// Cached against startTime and duration, which are stored only after a successful
			// computation; a zero scale always forces a recompute.
			if( m_cachedStartTime == startTime &&
			    m_cachedDuration == duration &&
			    m_speedScale != 0f )
				return;

			if( origin == null || destination == null )
				return;

			var distBetweenLocTrans = Vector3.Distance( origin.localPosition, destination.localPosition );

			if( origin.localPosition == destination.localPosition )
				throw new NotImplementedException();

			var speedAnimMovesForward = GetRootMotionAmount( Axis.AXIS_Z );

			if( speedAnimMovesForward == 0f )
				return;

			// Example: distance 4, root motion 2, duration 6 on a 3-second clip gives (4 / 2) / (6
			// / 3) = 1.
			var wantSpeedToMoveForward = distBetweenLocTrans / speedAnimMovesForward;
			var durAnimMomentsPlayed = duration / animation.clip.length;

			m_speedScale = wantSpeedToMoveForward / durAnimMomentsPlayed;

			m_cachedDuration = duration;
			m_cachedStartTime = startTime;
		}
	}
}
