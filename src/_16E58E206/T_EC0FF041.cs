namespace _16E58E206
{
	/// <summary>
	/// Data object of PBL class id 84, with the members its generated fill routine T_E1035FC4._19A4943F9 sets.
	/// </summary>
	public class T_EC0FF041 : BRAROTOR.HierarchicalDataObject
	{
		public _16E58E206.T_DFD666E2 behavior { get; set; }
		public BRAROTOR.T_4B84CB26 target { get; set; }
	}
}
