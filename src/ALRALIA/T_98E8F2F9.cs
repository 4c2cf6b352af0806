/*
 * While active, moves the owner along pathToFollow. UpdateTime turns the elapsed part of the
 * marker into a fraction, samples the path's world position and tangent at that fraction, and
 * writes localPosition onto the owner through SetAttribute. When rotateToTangent is set, it also
 * writes localRotation.
 */
using System.Linq;

namespace ALRALIA
{
	/// <summary>
	/// Moves the owning object along a path over the duration of the action
	/// </summary>
	public class T_98E8F2F9 : BRAROTOR.T_7EEB648C
	{
		public T_98E8F2F9 ()
		{
		}
		
		[BRAROTOR.PropertyTagA]
		public BRAROTOR.T_2C991095 pathToFollow { get; set; }
		
		public bool rotateToTangent { get; set; }

		public void GetPositionAndRotationAtTime(T_156BDACC.TimelineInfo timelineInfo, out UnityEngine.Vector3 position, out UnityEngine.Vector3 tangent)
		{
			base.UpdateTime(timelineInfo);
			
			// Both outputs stay zero when the marker is inactive or has no path.
			position = UnityEngine.Vector3.zero;
			tangent = UnityEngine.Vector3.zero;
			
			if(!_1A93291DB(timelineInfo.CurrentTime) || pathToFollow == null)
				return;

			// Example: startTime 2, duration 4 and current time 3 give 0.25.
			float ct = (timelineInfo.CurrentTime - this.startTime)/this.duration;

			position = pathToFollow.GetPointPosWorldSpace(ct, out tangent);
		}

		protected override void UpdateTime(T_156BDACC.TimelineInfo timelineInfo)
		{
			base.UpdateTime(timelineInfo);
			
			if(!_1A93291DB(timelineInfo.CurrentTime) || this.pathToFollow == null)
				return;

			// Get the position and rotation to apply from our path
			// Apply them now

			UnityEngine.Vector3 pos, rot;
			this.GetPositionAndRotationAtTime(timelineInfo, out pos, out rot);

			BRAROTOR.T_4B84CB26 markerObject = owner as BRAROTOR.T_4B84CB26;

			markerObject.SetAttribute("localPosition", pos, -1);

			if(this.rotateToTangent && markerObject.Instance != null)
			{
				// Forward is aimed along the tangent, and the resulting localRotation is then read
				// back and stored as an attribute.
				markerObject.Instance.transform.forward = rot;
				markerObject.SetAttribute("localRotation", markerObject.Instance.transform.localRotation, -1);
			}
		}
	}
}
