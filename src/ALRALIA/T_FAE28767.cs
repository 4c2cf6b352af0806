namespace ALRALIA
{
	/// <summary>
	/// A camera marker with additional start transition settings
	/// </summary>
	public class T_FAE28767 : T_934A6E80
	{
		/// <summary>
		/// Copied to the follow camera when this marker is selected.
		/// </summary>
		public float transitionTime { get; set; }
		public float transitionMaxSpeed { get; set; }
		/// <summary>
		/// When true, the next enable is flagged to force a relocation.
		/// </summary>
		public bool forceRePosition { get; set; }
	}
}
