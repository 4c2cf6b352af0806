namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 197 (PrototyperData.AudioEvent in the data description), with the members its generated fill routine T_E1035FC4.ReadAudioEvent sets.
	/// </summary>
	public class T_D04D04C8 : ALRALIA.T_F4836FF5
	{
		public ALRALIA.T_8074424F wav { get; set; }
		public string Sheet_Name { get; set; }
		public string Cue_Name { get; set; }
	}
}
