/*
 * Describes an animation clip placed on a track and exposes it through IAnimationEvent and several
 * short accessors. After PostCreate, after PostLoadLate, or when animation or track changes,
 * CreateClip registers the event with an owner of type T_FD77464D, but only when animation and
 * track are both set. GetRootMotionAmount lets subclasses read the end value of one axis of root
 * motion. CurrentFrame turns the timeline time into a frame index within the event.
 */
using System;
using UnityEngine;
using GALROLIA3;
using ALDELIX;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	public class T_90901777 : T_152E9445, IAnimationEvent
	{
		public enum Axis : int // for now just use the forward axis, no event really specifies this
		{
			AXIS_X = 0,
			AXIS_Y = 1,
			AXIS_Z = 2,
		}

		public string _18800C9AE()
		{
			return animation != null ? animation.clipName : string.Empty;
		}

		public float _1916A1C47()
		{
			return crossFade;
		}

		public int _1465FB6CC()
		{
			return track != null ? track.index : 0;
		}

		public bool _1B305245A()
		{
			return isLibrary;
		}

		public bool _13EDF392C()
		{
			return enabled;
		}

		public bool isLibrary { get; set; }

		[T_F7663028]
		public T_8F32748D animation { get; set; }

		/// <summary>
		/// Speed multiplier for playback, 1 here; subclasses can override it.
		/// </summary>
		public virtual float _14B09EB8C()
		{
			return 1f;
		}

		const float ROOT_MOTION_SCALE = 0.01f;

		protected float GetRootMotionAmount( Axis axis )
		{
			// A missing animation returns 0 here, so the throw below is reached only when
			// rootMotionData is missing.
			if( animation == null )
				return 0;

			float amount = 0;
			if( animation == null || animation.rootMotionData == null )
				throw new NullReferenceException( "animation or animation.rootMotionData is null" );

			T_AC451CA3 curve = null;

			switch( axis )
			{
				case Axis.AXIS_X:
					curve = animation.rootMotionData.transX;
				break;
				case Axis.AXIS_Y:
					curve = animation.rootMotionData.transY;
				break;
				case Axis.AXIS_Z:
					curve = animation.rootMotionData.transZ;
				break;
				default:
					throw new System.InvalidOperationException();
			}

			// An absent curve for the chosen axis counts as no motion.
			if( curve == null )
				return 0f;

			// Sampled at the clip's length, giving the value at its end. The result must be finite
			// and is then multiplied by ROOT_MOTION_SCALE, so 250 becomes 2.5.
			amount = curve.EvaluateCurve( animation.clip.length );

			if( float.IsNaN( amount ) || float.IsInfinity( amount ) )
				throw new System.InvalidOperationException( "value from curve is NaN or infinity" );

			amount *= ROOT_MOTION_SCALE;

			return amount;
		}

		public override void PostCreate()
		{
			base.PostCreate();

			CreateClip();
		}

		public override void PostLoadLate()
		{
			base.PostLoadLate();

			CreateClip();
		}

		public override void PropertyChanged( string propertyName )
		{
			base.PropertyChanged(propertyName);
			// Only these two properties decide whether the clip can be registered with the owner.
			if (propertyName.Equals("animation") || propertyName.Equals("track"))
			{
				CreateClip();
			}
		}

		void CreateClip()
		{
			var character = owner as T_FD77464D;
			if (character != null && animation != null && track != null)
			{
				character.AddClip(this);
			}
		}

		public float m_origAnimSpeed;

		// IAnimationEvent in the event's own terms: its clip name, start, track and duration; Update
		// takes the timeline time and tells whether it falls inside the event, IsFinished whether the
		// last time given is past the event's end.
		private float m_animationTime;

		string IAnimationEvent.GetName() { return _18800C9AE(); }
		float IAnimationEvent.GetTime() { return startTime; }
		int IAnimationEvent.GetLayer() { return _1465FB6CC(); }
		/// <summary>
		/// Looping is reported when the event outlasts its clip, for example duration 5 on a
		/// 3-second clip.
		/// </summary>
		bool IAnimationEvent.IsLooping() { return animation != null && animation.clip != null && duration > animation.clip.length; }
		float IAnimationEvent.GetDuration() { return duration; }

		bool IAnimationEvent.Update(float time)
		{
			m_animationTime = time;
			// Both ends are inclusive, so a time equal to endTime still counts as inside;
			// IsFinished needs a time strictly past it.
			return time >= startTime && time <= endTime;
		}

		bool IAnimationEvent.IsFinished() { return m_animationTime > endTime; }

		public int NumFrames { get; set; }

		public int CurrentFrame
		{
			get
			{
				int retValue = 0;
				// At or within 0.001 of endTime, the frame is the whole duration in frames: 2
				// seconds at FrameRate 30 gives 60.
				if( T_EBF8CB7E.FloatGreaterThanOrEqualTo( mode.GetTimeline().CurrentTime, endTime, 0.001f ) )
				{
					retValue = Mathf.RoundToInt( duration * T_EBF865AC.FrameRate );					
				}
				else if( T_EBF8CB7E.FloatLessThanOrEqualTo( mode.GetTimeline().CurrentTime, startTime, 0.001f ) )
				{
					retValue = 0;
				}
				else
				{
					// Example: startTime 1, current time 1.5 and FrameRate 30 give frame 15.
					var elapsed = mode.GetTimeline().CurrentTime - startTime;
					elapsed %= duration;
					retValue = Mathf.RoundToInt( elapsed * T_EBF865AC.FrameRate );
				}
				return( retValue );
			}
		}
	}
}
