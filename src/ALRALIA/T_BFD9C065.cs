namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 180 (PrototyperData.ContactEntryObject in the data description), with the members its generated fill routine T_E1035FC4.ReadContactEntryObject sets; a journal entry
	/// (T_BA92A050), as its callers read ShouldShow and Seen on it.
	/// </summary>
	public class T_BFD9C065 : ALRALIA.T_BA92A050
	{
		public string contact { get; set; }
		public string dreamScene { get; set; }
		public bool unlockedAtStart { get; set; }
	}
}
