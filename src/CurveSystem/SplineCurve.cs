/*
 * Evaluates a piecewise cubic curve. Its segments start at the breakpoints in fx1 and use the
 * matching fCoeff entries. Input is divided by xScale, and output is scaled by yScale and offset
 * by yAdd. EvaluateCurve(x) finds the segment with GetIndex and remembers it, so a later lookup
 * for a larger x starts from there.
 */
using Common;
using UnityEngine;

namespace CurveSystem
{
	public class SplineCurve
	{
		public class SerializedData
		{
			public int segStartIdx { get; set;}
			public System.Collections.Generic.List<UnityEngine.Vector4> fCoeffs { get; set;}
			public System.Collections.Generic.List<float> fx1s { get; set;}
			public float xScale { get; set;}
			public float yScale { get; set;}
			public float yAdd { get; set;}
		}
		private float m_yScale = 1f;
		private int m_lastIndex = -1;
		public float xScale { get; set;}
		public float yScale
		{
			get
			{
				return m_yScale;
			}
			set
			{
				m_yScale = value;
				if (m_yScale <= 0f)
				{
					m_yScale = 0.0001f;
				}
			}
		}
		public float yAdd { get; set;}
		public UnityEngine.Vector4[] fCoeff { get; set;}
		public float[] fx1 { get; set;}
		public float EvaluateCurve(float x)
		{
			this.m_lastIndex = this.GetIndex(x);
			float result = this.EvaluateCurve(x, m_lastIndex);
			return result;
		}
		public int GetIndex(float x)
		{
			x /= this.xScale;
			if (x > 1f)
			{
				x = 1f;
			}
			int startIndex = 1;
			// The cached segment becomes the scan start only when its breakpoint is at or below x;
			// otherwise the scan restarts at 1.
			if (this.m_lastIndex != -1 && this.fx1[this.m_lastIndex] <= x)
			{
				startIndex = this.m_lastIndex;
			}
			int result = 0;
			for (int i = startIndex; i < this.fx1.Length; i++)
			{
				// With fx1 {0, 0.5, 1}, x 0.7 stops at i 2 and returns segment 1, while x 0.5
				// matches fx1[1] within 0.001 and also returns 1; if nothing ends the scan the
				// result is 0.
				if (this.fx1[i] > x)
				{
					result = i - 1;
					break;
				}
				if (MathUtils.FloatEqual(this.fx1[i], x, 0.001f))
				{
					result = i;
					break;
				}
			}
			return result;
		}
		public float EvaluateCurve(float x, int index)
		{
			// A single breakpoint with a single coefficient set returns fx1[0] unscaled.
			if (this.fx1.Length == 1 && this.fCoeff.Length == 1)
			{
				return this.fx1[0];
			}
			x /= this.xScale;
			x -= this.fx1[index];
			if (this.fCoeff.Length == 0)
			{
				return 0f;
			}
			// Horner form of x·dx³ + y·dx² + z·dx + w, where dx is the offset from the segment's
			// breakpoint.
			float value = x * (x * (x * this.fCoeff[index].x + this.fCoeff[index].y) + this.fCoeff[index].z) + this.fCoeff[index].w;
			return (value * this.yScale) + this.yAdd;
		}
		public float EvaluateNormalizedCurve(float x, int index)
		{
			// Expects x already normalized and applies neither yScale nor yAdd.
			x -= this.fx1[index];
			float value = x * (x * (x * this.fCoeff[index].x + this.fCoeff[index].y) + this.fCoeff[index].z) + this.fCoeff[index].w;
			return value;
		}
	}
}
