namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 168, with the members its generated fill routine T_E1035FC4._1AC116880 sets.
	/// </summary>
	public class T_A0855345 : BRAROTOR.T_F53DDC15
	{
		public enum eLockType
		{
		}
		public float transitionTime { get; set; }
		public float transitionMaxSpeed { get; set; }
		public bool isFreeLook { get; set; }
		public T_A7F99C25.eCookieChoices overlayCookie { get; set; }
		public T_A0855345.eLockType lockTypeEnum { get; set; }
		public UnityEngine.Vector3 lockPosition { get; set; }
		public float focalLengthOverride { get; set; }
		public bool canExitWithKey { get; set; }
		public BRAROTOR._165972D5F.T_F21F6473 defaultExitTarget { get; set; }
		public bool doesModifyCamera { get; set; }
		public UnityEngine.Vector2 mouseSensitivityOverride { get; set; }
		public UnityEngine.Vector2 joystickSensitivityOverride { get; set; }
		public float momentumCarrythrough { get; set; }
		public UnityEngine.Vector3 initialAimDirection { get; set; }
		public UnityEngine.Vector4 cameraAimLimits { get; set; }
		public ALRALIA.T_35BF8C49 freeroamCamera { get; set; }
		public float momentumMax { get; set; }
		public bool hideUnusedVerbButtons { get; set; }

		/// <summary>
		/// Evaluates the mode's timeline again at its present time, so the hotspots its events switch follow
		/// the story state as it is now (a story command's "refreshfreeroam").
		/// </summary>
		public void RefreshCurrentHotspots()
		{
			T_156BDACC timeline = GetTimeline();
			if (timeline != null)
				timeline.SetTime(timeline.CurrentTime);
		}
	}
}
