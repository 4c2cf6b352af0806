namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 173 (PrototyperData.BasicEntryObject in the data description), with the members its generated fill routine T_E1035FC4.ReadBasicEntryObject sets.
	/// </summary>
	public class T_D5E5C3A6 : ALRALIA.T_311FD922
	{
	}
}
