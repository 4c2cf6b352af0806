namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 137, with the members its generated fill routine T_E1035FC4._159A3CA6E sets.
	/// </summary>
	public class T_28D7A275 : ALDELIX.T_E1C2C083
	{
	}
}
