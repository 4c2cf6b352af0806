namespace _16E58E206
{
	/// <summary>
	/// Data object of PBL class id 86, with the members its generated fill routine T_E1035FC4._1CBBB94C7 sets.
	/// </summary>
	public class T_CA818FEF : _16E58E206.T_EC0FF041
	{
	}
}
