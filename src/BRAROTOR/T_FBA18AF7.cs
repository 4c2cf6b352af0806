namespace BRAROTOR
{
	/// <summary>
	/// Data object of PBL class id 58, with the members its generated fill routine T_E1035FC4._141327C37 sets.
	/// </summary>
	public class T_FBA18AF7 : ALDELIX.T_152E9445
	{
	}
}
