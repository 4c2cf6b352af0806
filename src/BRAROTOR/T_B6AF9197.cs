namespace BRAROTOR
{
	/// <summary>
	/// Data object of PBL class id 60, with the members its generated fill routine T_E1035FC4._15F34B6D7 sets.
	/// </summary>
	public class T_B6AF9197 : BRAROTOR.T_7EEB648C
	{
	}
}
