namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 99, with the members its generated fill routine T_E1035FC4._15121DC31 sets.
	/// </summary>
	public class T_E4069C34 : ALRALIA.T_1E7C15EA
	{
		public T_E9523E3B executable { get; set; }
	}
}
