namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 186 (PrototyperData.SoundEvent in the data description), with the members its generated fill routine T_E1035FC4.ReadSoundEvent sets.
	/// </summary>
	public class T_CDBD5D02 : ALRALIA.T_F4836FF5
	{
		public bool looping { get; set; }
		public ALRALIA.T_8074424F wav { get; set; }
		public string Sheet_Name { get; set; }
		public string Cue_Name { get; set; }
	}
}
