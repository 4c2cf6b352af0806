/*
 * Keeps a chain of cubic Bezier segments in points: anchors sit at multiples of 3 with two control
 * points between each pair, so n segments take 3n+1 points. CalculateSegInfo rebuilds segInfo with
 * each segment's approximate length and its share of the whole, and every edit ends by calling it.
 * Edits add or remove three points at a time, then FixControlPoints re-derives controls from the
 * neighbouring anchors. Point and tangent queries turn a path fraction into a segment and a local
 * t through GetPointParameters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BRAROTOR
{
	public class T_B343783C : T_5A1E79D9
	{
		public T_B343783C()
		{
		}

		public T_B343783C(T_B343783C other)
		{
			this.points = new List<Vector3>();
			this.points.AddRange(other.points);
			this.CalculateSegInfo();
		}

		/// <summary>
		/// Controls are placed 30% and 70% along the line, so the first curve is straight: (0,0,0)
		/// to (10,0,0) gives x = 0, 3, 7, 10.
		/// </summary>
		public T_B343783C(Vector3 start, Vector3 end)
		{
			this.points = new List<Vector3>(4);
			this.points.Add(start);
			Vector3 vector = end - start;
			this.points.Add(start + vector * 0.3f);
			this.points.Add(start + vector * 0.7f);
			this.points.Add(end);
			this.CalculateSegInfo();
		}

		public List<Vector3> points { get; set; }

		public override int NumPoints
		{
			get
			{
				// Counts segments: 4 points give 1 and 7 points give 2.
				return (this.points.Count - 1) / 3;
			}
		}

		public override void CalculateSegInfo()
		{
			this.segInfo = new List<T_BEF8EFBF>(this.NumPoints + 1);
			this.pathLength = 0f;
			for (int i = 0; i < this.points.Count - 1; i += 3)
			{
				T_BEF8EFBF item = new T_BEF8EFBF();
				Vector3 a = this.points[i];
				float num = 0f;
				// A segment's length is estimated by summing chords between curve samples taken
				// every _1940F4FBF in t, then closing to the anchor at i+3.
				for (float num2 = _1940F4FBF; num2 < 1f; num2 += _1940F4FBF)
				{
					Vector3 b = this.CalculateBezierPoint(num2, i);
					num += Vector3.Distance(b, a);
					a = b;
				}
				Vector3 b2 = this.points[i + 3];
				num += Vector3.Distance(b2, a);
				item.priorLength = this.pathLength;
				item.segLength = num;
				this.pathLength += num;
				this.segInfo.Add(item);
			}
			// A closing entry with zero length marks the end of the path; the loop below sets its
			// parameter to 1.
			T_BEF8EFBF item2 = new T_BEF8EFBF();
			item2.priorLength = this.pathLength;
			item2.segLength = 0f;
			item2.parameter = 1f;
			this.segInfo.Add(item2);
			for (int j = 0; j < this.segInfo.Count; j++)
			{
				T_BEF8EFBF segment = this.segInfo[j];
				// parameter is where the segment starts as a fraction of the whole, and
				// fractionOfWhole is its share; lengths 4 and 6 give parameters 0, 0.4 and 1.
				segment.parameter = segment.priorLength / this.pathLength;
				segment.fractionOfWhole = segment.segLength / this.pathLength;
			}
		}

		public void AddPoint(Vector3 point)
		{
			int num;
			float num2;
			float num3;
			this.ClosestPoint(point, out num, out num2, out num3);
			// A point nearest the very start (t < 0.01) becomes a new first anchor, and one
			// nearest the very end of the last segment (which starts at Count-4, t > 0.99) becomes
			// a new last anchor; any other point splits its closest segment.
			if (num == 0 && num2 < 0.01f)
			{
				this.AddFirstPoint(point);
			}
			else if (num == this.points.Count - 4 && num2 > 0.99f)
			{
				this.AddLastPoint(point);
			}
			else
			{
				this.InsertPoint(num, point);
			}
			this.CalculateSegInfo();
		}

		public void AddFirstPoint(Vector3 point)
		{
			// Two placeholder controls go in front of the new anchor; fixing 0 and 3 then sets the
			// controls on both sides of the old first anchor.
			this.points.Insert(0, Vector3.zero);
			this.points.Insert(0, Vector3.zero);
			this.points.Insert(0, point);
			this.FixControlPoints(0);
			this.FixControlPoints(3);
			this.CalculateSegInfo();
		}

		public void AddLastPoint(Vector3 point)
		{
			this.points.Add(Vector3.zero);
			this.points.Add(Vector3.zero);
			this.points.Add(point);
			this.FixControlPoints(this.points.Count - 1);
			this.FixControlPoints(this.points.Count - 4);
			this.CalculateSegInfo();
		}

		public void InsertPoint(int index, Vector3 point)
		{
			// The inserts leave the new anchor at index+3 after two placeholders, with the split
			// segment's old controls following it. The fixes then re-derive the controls around it
			// and its neighbours.
			this.points.Insert(index + 1, point);
			this.points.Insert(index + 1, Vector3.zero);
			this.points.Insert(index + 1, Vector3.zero);
			if (index > 3)
			{
				this.FixControlPoints(index - 3);
			}
			this.FixControlPoints(index);
			if (index < this.points.Count - 4)
			{
				this.FixControlPoints(index + 3);
			}
			this.CalculateSegInfo();
		}

		public void DeletePoint(int index)
		{
			// Only anchors can be deleted, and a one-segment path of 4 points is kept as it is.
			if (index < 0 || index % 3 != 0 || index >= this.points.Count || this.points.Count <= 4)
			{
				return;
			}
			// An interior anchor is removed along with its two controls. The first anchor takes
			// its following pair, and the last takes its preceding pair. For example, with 10
			// points, deleting 9 removes 7, 8 and 9.
			int num = index - 1;
			if (index == 0)
			{
				num = 0;
			}
			else if (index == this.points.Count - 1)
			{
				num = this.points.Count - 3;
			}
			this.points.RemoveAt(num);
			this.points.RemoveAt(num);
			this.points.RemoveAt(num);
			if (num == 0)
			{
				this.FixControlPoints(0);
			}
			else if (num == this.points.Count)
			{
				this.FixControlPoints(this.points.Count - 1);
			}
			else
			{
				// After an interior removal, the anchors now at index-3 and index get controls
				// re-derived.
				this.FixControlPoints(index - 3);
				this.FixControlPoints(index);
			}
			this.CalculateSegInfo();
		}

		/// <summary>
		/// End anchors get their one control 20% of the way toward the adjacent anchor. Interior
		/// controls lie on opposite sides at 10% of the distance between neighbours: with anchors
		/// at x = 0, 3, 6, b = (-2,0,0) and the controls land at 1.8 and 4.2.
		/// </summary>
		public void FixControlPoints(int index)
		{
			if (index == 0)
			{
				Vector3 a = this.points[3] - this.points[0];
				this.points[1] = this.points[0] + a * 0.2f;
				return;
			}
			if (index == this.points.Count - 1)
			{
				Vector3 a2 = this.points[this.points.Count - 4] - this.points[this.points.Count - 1];
				this.points[this.points.Count - 2] = this.points[this.points.Count - 1] + a2 * 0.2f;
				return;
			}
			Vector3 a3 = this.points[index + 3] - this.points[index - 3];
			float magnitude = a3.magnitude;
			Vector3 vector = this.points[index] - this.points[index - 3];
			Vector3 rhs = this.points[index] - this.points[index + 3];
			vector.Normalize();
			rhs.Normalize();
			Vector3 b = -vector + (rhs - vector) * 0.5f;
			this.points[index - 1] = this.points[index] + b * (magnitude * 0.1f);
			this.points[index + 1] = this.points[index] + b * (magnitude * -0.1f);
			// Only the interior case refreshes segInfo here; the end cases rely on the caller.
			this.CalculateSegInfo();
		}

		/// <summary>
		/// Samples every segment at t steps of 0.01. Samples are compared by x and y only, since
		/// Vector2.Distance drops z, while the starting best is the full 3D distance to the first
		/// anchor.
		/// </summary>
		public void ClosestPoint(Vector3 position, out int segmentIndex, out float parameter, out float distance)
		{
			int num = 0;
			float num2 = Vector3.Distance(position, this.points[0]);
			float num3 = 0f;
			for (int i = 0; i < this.points.Count - 3; i += 3)
			{
				for (float num4 = 0f; num4 < 1f; num4 += 0.01f)
				{
					Vector3 b = this.CalculateBezierPoint(num4, i);
					float num5 = Vector2.Distance(position, b);
					if (num5 < num2)
					{
						num = i;
						num2 = num5;
						num3 = num4;
					}
				}
			}
			segmentIndex = num;
			parameter = num3;
			distance = num2;
		}

		/// <summary>
		/// Cubic Bernstein weights; at t = 0.5 they are 0.125, 0.375, 0.375, 0.125. Asking for the
		/// final point returns it directly, so the end of the path can be evaluated.
		/// </summary>
		public Vector3 CalculateBezierPoint(float t, int index)
		{
			if (index == this.points.Count - 1)
			{
				return this.points[index];
			}
			float num = 1f - t;
			float num2 = t * t;
			float num3 = num * num;
			Vector3 result = this.points[index] * (num3 * num);
			result += this.points[index + 1] * (3f * num3 * t);
			result += this.points[index + 2] * (3f * num * num2);
			return result + this.points[index + 3] * (num2 * t);
		}

		/// <summary>
		/// The derivative is normalized, so only its direction is returned. At the final point the
		/// direction runs from its incoming control.
		/// </summary>
		public Vector3 CalculateBezierTangent(float t, int index)
		{
			if (index == this.points.Count - 1)
			{
				Vector3 result = this.points[index] - this.points[index - 1];
				result.Normalize();
				return result;
			}
			float num = 1f - t;
			float num2 = t * t;
			float num3 = num * num;
			float num4 = t * num;
			Vector3 a = this.points[index] * (-3f * num3);
			a += this.points[index + 1] * (3f * num3);
			a += this.points[index + 1] * (-6f * num4);
			a += this.points[index + 2] * (-3f * num2);
			a += this.points[index + 2] * (6f * num4);
			a += this.points[index + 3] * (3f * num2);
			a.Normalize();
			return a;
		}

		public Vector3 GetPoint(float pathFraction)
		{
			float t;
			int num;
			this.GetPointParameters(pathFraction, out t, out num);
			// num counts segments, so times 3 gives the segment's starting anchor.
			return this.CalculateBezierPoint(t, num * 3);
		}

		public Vector3 GetPointAndTangent(float pathFraction, out Vector3 tangent)
		{
			float t;
			int num;
			this.GetPointParameters(pathFraction, out t, out num);
			Vector3 result = this.CalculateBezierPoint(t, num * 3);
			tangent = this.CalculateBezierTangent(t, num * 3);
			return result;
		}

		/// <summary>
		/// Gives the direction from the preceding point, using points 0 to 1 for index 0; an index
		/// out of range gives zero.
		/// </summary>
		public Vector3 GetTangentDirectionAtPoint(int index)
		{
			if (index < 0 || index >= this.points.Count)
			{
				return Vector3.zero;
			}
			int num = index - 1;
			if (index == 0)
			{
				num = 0;
				index = 1;
			}
			Vector3 lhs = this.points[index] - this.points[num];
			lhs.Normalize();
			return lhs;
		}

		public static float CTRL_NEAR_SCALAR = 0.3f;

		public static float CTRL_FAR_SCALAR = 0.7f;
	}
}
