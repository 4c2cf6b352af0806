namespace ALDELIX
{
	/// <summary>
	/// Data object of PBL class id 33, with the members its generated fill routine T_E1035FC4._1B041C948 sets.
	/// </summary>
	public class T_878B0075 : BRAROTOR.HierarchicalDataObject
	{
	}
}
