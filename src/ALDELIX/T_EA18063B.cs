namespace ALDELIX
{
	/// <summary>
	/// Data object of PBL class id 76, with the members its generated fill routine T_E1035FC4._1CC2D555C sets.
	/// </summary>
	public class T_EA18063B
	{
		public BRAROTOR.T_AC451CA3 transX { get; set; }
		public BRAROTOR.T_AC451CA3 transY { get; set; }
		public BRAROTOR.T_AC451CA3 transZ { get; set; }
		public BRAROTOR.T_AC451CA3 facing { get; set; }
	}
}
