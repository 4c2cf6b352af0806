namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 193 (PrototyperData.FaceAnimationEvent in the data description), with the members its generated fill routine T_E1035FC4._11142708C sets.
	/// </summary>
	public class T_6C80F463 : ALRALIA.T_F4836FF5
	{
		public float strength { get; set; }
		public string Sheet_Name { get; set; }
		public string Cue_Name { get; set; }
		public float FeatherSetOffset { get; set; }
		public bool InterpolateFrames { get; set; }
		public float speechOffsetDelay { get; set; }
		public ALRALIA.T_8074424F wav { get; set; }
		public bool UseSubtitles { get; set; }
	}
}
