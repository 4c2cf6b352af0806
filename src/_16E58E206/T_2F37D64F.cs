namespace _16E58E206
{
	/// <summary>
	/// Data object of PBL class id 87, with the members its generated fill routine T_E1035FC4._1B5ECF147 sets.
	/// </summary>
	public class T_2F37D64F : _16E58E206.T_EC0FF041
	{
	}
}
