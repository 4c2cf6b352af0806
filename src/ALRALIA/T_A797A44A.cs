/*
 * When the event starts and T_A6E913D1.Instance has a rumble manager, StopAll chooses between two
 * actions. One clears every rumble using FadeOutTime. The other creates a rumble from the motor
 * strengths, timings, pulse settings and Continuous. evaluateDuringSkip is reported as false.
 */
using UnityEngine;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// Starts a controller rumble, or stops all running rumbles.
	/// </summary>
	public class T_A797A44A : T_5CE5BCCD
	{
		public override bool evaluateDuringSkip
		{
			get
			{
				return false;
			}
		}

		public float LeftMotorStrength
		{
			get
			{
				return m_leftMotorStrength;
			}

			set
			{
				m_leftMotorStrength = value;
			}
		}

		public float RightMotorStrength
		{
			get
			{
				return m_rightMotorStrength;
			}

			set
			{
				m_rightMotorStrength = value;
			}
		}

		public float Duration{ get; set; }
		public bool Continuous{get; set;}
		public float FadeInTime{get; set;}

		public bool StopAll{ get; set; }
		public float FadeOutTime{get; set;}

		/// <summary>
		/// pulse on and off
		/// </summary>
		/// <value>pulse rumble</value>
		public bool Pulse{get; set;}
		public float PulsePauseDuration{get; set;}
		public float PulseDuration{get; set;}

		/// <summary>
		/// Both motors default to full strength 1 unless set.
		/// </summary>
		float m_leftMotorStrength = 1f; 
		float m_rightMotorStrength = 1f;

		public override void Started()
		{
			base.Started();

			if( T_A6E913D1.Instance.m_rumbleManager != null )
			{
				if( StopAll )
				{
					// FadeOutTime serves both paths: it is the fade for clearing here and for the
					// new rumble below.
					T_A6E913D1.Instance.m_rumbleManager.ClearAllRumbles(FadeOutTime);
				}
				else
				{
					T_A6E913D1.Instance.m_rumbleManager.CreateRumble(Duration, LeftMotorStrength, RightMotorStrength, FadeOutTime, FadeInTime, Pulse, PulsePauseDuration, PulseDuration, Continuous);
				}
			}
		}
	}
}
