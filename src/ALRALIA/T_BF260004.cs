/*
 * Maps timeline time onto a point of pathToFollow. UpdateTime asks an owner of type T_35BF8C49 to
 * update its look-at while _1A93291DB accepts the time and a path is set. Both position methods
 * turn time into a fraction of the event.
 */
using UnityEngine;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// This causes an object to move along a spline over a time period.
	/// </summary>
	public class T_BF260004 : T_7EEB648C
	{
		protected override void UpdateTime( T_156BDACC.TimelineInfo timelineInfo )
		{
			base.UpdateTime(timelineInfo);

			if( !_1A93291DB( timelineInfo.CurrentTime ) || pathToFollow == null )
			{
				return;
            }

			var camera = owner as T_35BF8C49;
			if( camera != null )
				camera.UpdateLookAt(timelineInfo.CurrentTime);
		}

		[T_F7663028]
		public T_2C991095 pathToFollow { get; set; }

		// seek evaluating using timeline
		public Vector3 GetPositionAtTime( float time )
		{
			if( pathToFollow == null || pathToFollow.bezier == null )
				return Vector3.zero;

			// Example: startTime 2, duration 4 and time 3 give 0.25; times outside the event give
			// values outside 0 to 1, passed on unchanged.
			var normalizedTime = ( time - startTime ) / duration;
			Vector3 direction = Vector3.zero;
			return pathToFollow.GetPointPosWorldSpace( normalizedTime, out direction );
		}

		public bool GetPositionAndDirectionAtTime( float time, out Vector3 position, out Vector3 direction )
		{
			if( pathToFollow == null || pathToFollow.bezier == null )
			{
				position = Vector3.zero;
				direction = Vector3.zero;
				// Returning false with zeroed outputs lets callers tell a missing path or bezier
				// from a real position, which GetPositionAtTime cannot.
				return false;
			}

			var normalizedTime = ( time - startTime ) / duration;
			position = pathToFollow.GetPointPosWorldSpace( normalizedTime, out direction );
			return true;
		}
	}
}
