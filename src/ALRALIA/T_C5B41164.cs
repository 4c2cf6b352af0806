namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 187 (PrototyperData.SoundMarkerEvent in the data description), with the members its generated fill routine T_E1035FC4.ReadSoundMarkerEvent sets.
	/// </summary>
	public class T_C5B41164 : BRAROTOR.T_5CE5BCCD
	{
		public float volume { get; set; }
		public float pitch { get; set; }
		public bool loop { get; set; }
		public string Sheet_Name { get; set; }
		public string Cue_Name { get; set; }
		public bool is3D { get; set; }
		public bool exemption { get; set; }
		public string Selector { get; set; }
		public string Label { get; set; }
	}
}
