/*
 * Steps a value from a start to an end along a SplineCurve as normalized time advances; Init must
 * be called before either getter.
 */
using UnityEngine;

namespace CurveSystem
{
	public class CurveInterpolator
	{
		private int m_segmentIndex;
		private float m_time;
		private float m_startValue;
		private float m_range;
		private SplineCurve m_curve;
		public void Init(SplineCurve curve, float startValue, float endValue)
		{
			this.m_time = 0f;
			this.m_segmentIndex = 0;
			this.m_startValue = startValue;
			this.m_range = endValue - startValue;
			this.m_curve = curve;
		}
		public float GetFirstValue()
		{
			return this.m_startValue + this.m_curve.EvaluateCurve(0f, 0) * this.m_range;
		}
		public float GetNextValue(float deltaTime)
		{
			// Time is clamped to 1 and the segment index only moves forward, so going back to an
			// earlier time needs a new Init.
			this.m_time += deltaTime;
			if (this.m_time > 1f)
			{
				this.m_time = 1f;
			}
			while (this.m_time > this.m_curve.fx1[this.m_segmentIndex + 1])
			{
				this.m_segmentIndex++;
			}
			// The curve output scales the range, so start 10, end 20 and a curve value of 0.5 give
			// 15.
			return this.m_startValue + this.m_curve.EvaluateCurve(this.m_time, this.m_segmentIndex) * this.m_range;
		}
	}
}
