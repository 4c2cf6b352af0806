namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 130, with the members its generated fill routine T_E1035FC4._163577373 sets.
	/// </summary>
	public class T_40D3AC06 : BRAROTOR.T_1C4E8E29
	{
	}
}
