namespace _16E58E206
{
	/// <summary>
	/// Data object of PBL class id 88, with the members its generated fill routine T_E1035FC4._19987C553 sets.
	/// </summary>
	public class T_4DDFD83B : _16E58E206.T_EC0FF041
	{
	}
}
