namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 159, with the members its generated fill routine T_E1035FC4._1B32201EF sets.
	/// </summary>
	public class T_BAD3EBB2 : ALRALIA.T_BBF8B9E4
	{
		public _16E58E206.T_DFD666E2 behavior { get; set; }
		public BRAROTOR.T_4B84CB26 target { get; set; }
	}
}
