namespace _16E58E206
{
	/// <summary>
	/// Data object of PBL class id 85, with the members its generated fill routine T_E1035FC4._1BEFF515A sets.
	/// </summary>
	public class T_DFD666E2 : ALDELIX.T_E1C2C083
	{
		public string name { get; set; }
		public int weightDecay { get; set; }
		public bool updateOnStart { get; set; }
	}
}
