namespace BRAROTOR
{
	/// <summary>
	/// Data object of PBL class id 41, with the members its generated fill routine T_E1035FC4._1CF413ECB sets.
	/// </summary>
	public class T_46AF848B : BRAROTOR.HierarchicalDataObject
	{
		public string bundleFile { get; set; }
		public string exportFile { get; set; }
	}
}
