namespace ALDELIX
{
	/// <summary>
	/// Data object of PBL class id 76, with the members its generated fill routine T_E1035FC4._1CC2D555C sets.
	/// </summary>
	public class T_EA18063B
	{
		public CurveSystem.SplineCurve transX { get; set; }
		public CurveSystem.SplineCurve transY { get; set; }
		public CurveSystem.SplineCurve transZ { get; set; }
		public CurveSystem.SplineCurve facing { get; set; }
	}
}
