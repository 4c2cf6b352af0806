namespace BRAROTOR
{
	/// <summary>
	/// Data object of PBL class id 40, with the members its generated fill routine T_E1035FC4._1EB5D9E2 sets.
	/// </summary>
	public class T_D14DA6A2 : BRAROTOR.HierarchicalDataObject
	{
	}
}
