namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 131, with the members its generated fill routine T_E1035FC4._18C65A0D8 sets.
	/// </summary>
	public class T_D26D92C7 : ALDELIX.T_E5431E8F
	{
	}
}
