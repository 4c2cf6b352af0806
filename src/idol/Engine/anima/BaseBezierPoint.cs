namespace idol.Engine.anima
{
	/// <summary>
	/// A key of an AbstractBezierCurve: the curve orders its points by Time.
	/// </summary>
	public class BaseBezierPoint
	{
		public float Time { get; set; }
	}
}
