using BRAROTOR;


namespace ALRALIA
{
	/// <summary>
	/// Normalized time marker, sets the normalized time on the current model while active
	/// </summary>
	public class T_443419F3 : BRAROTOR.T_7EEB648C
	{
		private float m_normalizedTime;

		public float normalizedTime
		{
			get { return m_normalizedTime; }
			// Clamped to 0..1, so values outside the range set the start or the end.
			set { m_normalizedTime = UnityEngine.Mathf.Clamp01(value); }
		}

		protected override void UpdateTime(T_156BDACC.TimelineInfo timelineInfo)
		{
			base.UpdateTime(timelineInfo);
			
			// Applied every update while active, so the model is held at that point.
			if(_1A93291DB(timelineInfo.CurrentTime) == false)
				return;

			T_49B4EEC9.SetNTimeOnCurrent(normalizedTime);
		}
	}
}
