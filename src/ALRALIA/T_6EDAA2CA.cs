/*
 * Computes position and rotation shake offsets for the current timeline time. GenerateShakeOffsets
 * zeroes both offsets when _1A93291DB rejects the time. Otherwise it takes either the timeline
 * time or, when randomizeShake is set, a private clock. For position and for rotation, when both
 * speed and magnitude are nonzero, it scales a vector from T_A499A7FE.GetVector3 by the magnitude
 * and by blend, and writes it to the public m_positionOffset or m_rotationOffset. Each of the four
 * setters stores its value. For an owner of type T_35BF8C49, it also calls UpdateShake and reports
 * localPosition or localRotation as changed.
 */
using UnityEngine;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	public class T_6EDAA2CA : T_7EEB648C
	{
		/// <summary>
		/// Applied to speed * time before GetVector3, so speed 10 at time 2 passes 0.2.
		/// </summary>
		private const float SHAKE_SCALE = 0.01f;

		float m_positionShakeSpeed;
		Vector3 m_positionShakeMagnitude;
		float m_rotationShakeSpeed;
		Vector3 m_rotationShakeMagnitude;
		float m_randomShakeTime;

		public Vector3 m_positionOffset;
		public Vector3 m_rotationOffset;

		public float positionShakeSpeed
		{
			get
			{
				return m_positionShakeSpeed;
			}

			set
			{
				m_positionShakeSpeed = value;
				if( owner is T_35BF8C49 )
				{
					( owner as T_35BF8C49 ).UpdateShake(mode.GetTimeline().CurrentTime, true);
					// The position setters report localPosition; the rotation setters below report
					// localRotation instead.
					owner.PropertyChanged( "localPosition" );
				}
			}
		}

		public Vector3 positionShakeMagnitude
		{
			get
			{
				return m_positionShakeMagnitude;
			}

			set
			{
				m_positionShakeMagnitude = value;
				if( owner is T_35BF8C49 )
				{
					( owner as T_35BF8C49 ).UpdateShake(mode.GetTimeline().CurrentTime, true);
					owner.PropertyChanged( "localPosition" );
				}
			}
		}

		public float rotationShakeSpeed
		{
			get
			{
				return m_rotationShakeSpeed;
			}

			set
			{
				m_rotationShakeSpeed = value;
				if( owner is T_35BF8C49 )
				{
					( owner as T_35BF8C49 ).UpdateShake(mode.GetTimeline().CurrentTime, true);
					owner.PropertyChanged( "localRotation" );
				}
			}
		}

		public Vector3 rotationShakeMagnitude
		{
			get
			{
				return m_rotationShakeMagnitude;
			}

			set
			{
				m_rotationShakeMagnitude = value;
				if( owner is T_35BF8C49 )
				{
					( owner as T_35BF8C49 ).UpdateShake(mode.GetTimeline().CurrentTime, true);
					owner.PropertyChanged( "localRotation" );
				}
			}
		}

		// when set to true the shake runs on its own clock instead of the timeline time
		public bool randomizeShake { get; set; }

		protected override void UpdateTime( T_156BDACC.TimelineInfo timelineInfo )
		{
			base.UpdateTime(timelineInfo);

			// Outside the accepted range both offsets return to zero, so values from the last
			// active frame are not kept.
			if( !_1A93291DB( timelineInfo.CurrentTime ) )
			{
				m_positionOffset = Vector3.zero;
				m_rotationOffset = Vector3.zero;
				return;
			}
		}

		public void GenerateShakeOffsets()
		{
			var timeline = mode.GetTimeline();

			if( timeline == null )
			{
				return;
			}

			var currentTime = timeline.CurrentTime;

			if( _1A93291DB( currentTime ) == false )
			{
				m_positionOffset = Vector3.zero;
				m_rotationOffset = Vector3.zero;
				return;
			}

			if( randomizeShake )
			{
				if( timeline != null )
				{
					if( timeline.CurrentTimelineInfo.IsPlaying() || timeline.PreviousTime != timeline.CurrentTime ) // advance while playing or while the timeline is being scrubbed
					{
						// The private clock grows by frame time, not by the timeline's change, so
						// even scrubbing backwards moves it forward.
						m_randomShakeTime += Time.deltaTime;
					}
				}
				// From here on the private clock replaces the timeline time for both offsets.
				currentTime = m_randomShakeTime;
			}

			// A zero speed or an all-zero magnitude resets the offset instead of leaving the
			// previous one in place.
			if( positionShakeSpeed != 0f && positionShakeMagnitude != Vector3.zero )
			{
				UpdatePositionOffset( currentTime );
			}
			else
			{
				m_positionOffset = Vector3.zero;
			}

			if( rotationShakeSpeed != 0f && rotationShakeMagnitude != Vector3.zero )
			{
				UpdateRotationOffset( currentTime );
			}
			else
			{
				m_rotationOffset = Vector3.zero;
			}
		}

		private void UpdateRotationOffset( float time )
		{
			// Vector3.Scale multiplies per component, so each axis of the GetVector3 result is
			// weighted by the matching magnitude axis before blend scales the whole vector.
			m_rotationOffset = Vector3.Scale( T_A499A7FE.GetVector3( rotationShakeSpeed * time * SHAKE_SCALE ), rotationShakeMagnitude ) * blend;
		}

		private void UpdatePositionOffset( float time )
		{
			m_positionOffset = Vector3.Scale( T_A499A7FE.GetVector3( positionShakeSpeed * time * SHAKE_SCALE ), positionShakeMagnitude ) * blend;
		}
	}
}
