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

		/// <summary>
		/// The root's position at the time, from the three translation curves (0 on a missing curve).
		/// </summary>
		public UnityEngine.Vector3 GetPositionAtTime(float time)
		{
			return new UnityEngine.Vector3(Evaluate(transX, time), Evaluate(transY, time), Evaluate(transZ, time));
		}

		/// <summary>
		/// The root's rotation at the time as Euler angles: the facing curve turns it about the up axis.
		/// </summary>
		public UnityEngine.Vector3 GetRotationAtTime(float time)
		{
			return new UnityEngine.Vector3(0f, Evaluate(facing, time), 0f);
		}

		public UnityEngine.Vector3 GetFirstPosition()
		{
			return GetPositionAtTime(0f);
		}

		public UnityEngine.Vector3 GetFirstRotation()
		{
			return GetRotationAtTime(0f);
		}

		/// <summary>
		/// The root's position at the end of the curves, where each curve's span (xScale) ends.
		/// </summary>
		public UnityEngine.Vector3 GetLastPosition()
		{
			return new UnityEngine.Vector3(EvaluateLast(transX), EvaluateLast(transY), EvaluateLast(transZ));
		}

		public UnityEngine.Vector3 GetLastRotation()
		{
			return new UnityEngine.Vector3(0f, EvaluateLast(facing), 0f);
		}

		private static float EvaluateLast(CurveSystem.SplineCurve curve)
		{
			return curve != null ? curve.EvaluateCurve(curve.xScale) : 0f;
		}

		private static float Evaluate(CurveSystem.SplineCurve curve, float time)
		{
			return curve != null ? curve.EvaluateCurve(time) : 0f;
		}
	}
}
