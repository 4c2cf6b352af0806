namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 180 (PrototyperData.ContactEntryObject in the data description), with the members its generated fill routine T_E1035FC4._121A37562 sets.
	/// </summary>
	public class T_BFD9C065 : ALRALIA.T_311FD922
	{
		public string contact { get; set; }
		public string dreamScene { get; set; }
		public bool unlockedAtStart { get; set; }
	}
}
