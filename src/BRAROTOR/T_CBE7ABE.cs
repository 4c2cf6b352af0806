namespace BRAROTOR
{
	/// <summary>
	/// Data object of PBL class id 29, with the members its generated fill routine T_E1035FC4._12FF42AFE sets.
	/// </summary>
	public class T_CBE7ABE : BRAROTOR.HierarchicalDataObject
	{
		public string exportFilename { get; set; }
	}
}
