/*
 * Edits a bezier path whose points are stored as knots at indices divisible by 3, each with
 * tangent handles on either side. SetAttribute moves a knot's tangents along with the knot,
 * mirrors the opposite tangent when one tangent is dragged, and wraps across the seam of closed
 * paths. Selection and "bezier" property changes are forwarded to the PathGizmo sphere set.
 * PropertyChanged then rebinds the translate manipulator so it targets the rebuilt points.
 */
using UnityEngine;
using System;

namespace ALRALIA10_Gizmos
{
	[PxmlProvider(typeof(BRAROTOR.T_2C991095))]
	public class Path3DGizmo : SceneObjectBaseEditor
	{
		protected override string GizmoGameObjectName { get { return "Path3DGizmo"; } }
		/// <summary>
		/// Both casts return null when the bound object or gizmo is of another type, so callers
		/// null-check pathGizmo.
		/// </summary>
		public BRAROTOR.T_2C991095 boundPath { get { return this.m_boundObj as BRAROTOR.T_2C991095; } }
		public PathGizmo pathGizmo { get { return this.m_boundGizmo as PathGizmo; } }

		#region - OVERRIDES / CTORS -
		/// <summary>
		/// Records the selected index in the base class first; index -1 reaches SelectPoint, which
		/// highlights every sphere.
		/// </summary>
		public override void Select(int index, bool value)
		{
			base.Select(index, value);

			if (pathGizmo != null) { pathGizmo.SelectPoint(index, value); }
		}

		/// <summary>
		/// Binds the manipulator to one element of the "points" compound of "bezier" rather than to
		/// the whole object.
		/// </summary>
		public override void BindTranslateManipulator(TranslateManipulator manipulator, int index)
		{
			manipulator.BindToComponent(this, "bezier", "points", index);
		}

		public override void PropertyChanged(string attributeName)
		{
			base.PropertyChanged(attributeName);

			// BuildPoints recreates the spheres whenever the point count changes. A manipulator
			// still bound to this path by index is rebound so it addresses the new set; an unbound
			// manipulator (boundIndex -1) is left alone.
			if (attributeName == "bezier" && pathGizmo != null)
			{
				pathGizmo.BuildPoints();

				//rebind the manipulator because new points were added.
				if (TransformEditor.s_instance.m_translateManipulator != null && ((TranslateManipulator)TransformEditor.s_instance.m_translateManipulator).m_boundObject == boundPath && ((TranslateManipulator)TransformEditor.s_instance.m_translateManipulator).boundIndex != -1)
					BindTranslateManipulator(TransformEditor.s_instance.m_translateManipulator, TransformEditor.s_instance.m_translateManipulator.boundIndex);
			}
		}

		public override void SetAttribute(string memberName, string compoundName, object value, int index)
		{
			// A negative index means a whole-attribute write, which passes straight through with
			// no knot or tangent handling and no TempOverrideProperty call.
			if (index < 0 && String.IsNullOrEmpty(compoundName))
			{
				m_boundObj.SetAttribute(memberName, value, index);
				return;
			}
			
			if (index < 0)
			{
				m_boundObj.SetAttribute(memberName, compoundName, value, index);
				return;
			}

			// From here on the value is a single bezier point, so value must be a Vector3 and
			// index must be within bezier.points.
			var newVal = (Vector3)value;
			var oldVal = boundPath.bezier.points[index];

			var delta = newVal - oldVal;

			// A zero move returns before anything is written, which also ends the recursive call
			// made for closed paths.
			if (Vector3.Magnitude(delta) == 0) { return; }

			// Knot case. On a closed path, moving knot 0 first recurses on the last point so the
			// seam stays joined. The neighbours at index ± 1 are then shifted by the same delta.
			// Example: moving knot 3 by (1,0,0) also shifts points 2 and 4 by (1,0,0).
			if (index % 3 == 0)
			{
				// Move the tangent points of knot points.
				if (index == 0 && boundPath.closed)
					SetAttribute(memberName, compoundName, value, boundPath.bezier.points.Count - 1);

				if (index != 0)
				{
					Vector3 newPre = boundPath.bezier.points[index - 1] + delta;
					m_boundObj.SetAttribute(memberName, compoundName, newPre, index - 1);
				}

				if (index != boundPath.bezier.points.Count - 1)
				{
					Vector3 newPost = boundPath.bezier.points[index + 1] + delta;
					m_boundObj.SetAttribute(memberName, compoundName, newPost, index + 1);
				}
			}
			else
			{
				// This is a tangent point. We need to move the other tangent point
				if (index != 1 && index != boundPath.bezier.points.Count - 2)
				{
					// An index with remainder 1 is the forward tangent of knot index-1, so its
					// twin is index-2. Remainder 2 is the back tangent of knot index+1, whose twin
					// is index+2.
					if (index % 3 == 1)
					{
						MovePointAndBackTangent(newVal, boundPath.bezier.points[index - 1], index - 2, memberName, compoundName);
					}
					else
					{
						MovePointAndBackTangent(newVal, boundPath.bezier.points[index + 1], index + 2, memberName, compoundName);
					}
				}
				else if (boundPath.closed)
				{
					// Tangents 1 and Count-2 border the ends of the path and have a twin only on a
					// closed path. Tangent 1 is mirrored about point 0 onto Count-2, and Count-2
					// is mirrored about the last point onto 1.
					if (index % 3 == 1 && index == 1)
					{
						MovePointAndBackTangent(newVal, boundPath.bezier.points[index - 1], boundPath.bezier.points.Count - 2, memberName, compoundName);
					}
					else if (index == boundPath.bezier.points.Count - 2)
					{
						MovePointAndBackTangent(newVal, boundPath.bezier.points[index + 1], 1, memberName, compoundName);
					}
				}
			}
			// The moved point itself is written last, through SceneObjectBaseEditor so
			// TempOverrideProperty is also applied.
			base.SetAttribute(memberName, compoundName, newVal, index);
		}

		/// <summary>
		/// Writes the reflection of newKnotPosition through pointToMove. Example: pointToMove
		/// (0,0,0) and newKnotPosition (1,2,0) give tangentDiff (1,2,0), so (-1,-2,0) is written at
		/// pointToMoveIndex.
		/// </summary>
		void MovePointAndBackTangent(Vector3 newKnotPosition, Vector3 pointToMove, int pointToMoveIndex, string attributeName, string compoundName)
		{
			var tangentDiff = newKnotPosition - pointToMove;
			var newPoint    = pointToMove - tangentDiff;
			m_boundObj.SetAttribute( attributeName, compoundName, newPoint, pointToMoveIndex );
		}

		/// <summary>
		/// Empty override, so this editor records no undo entry from the base class.
		/// </summary>
		public override void CommitChangeAttribute(AttributeUndoStack event_)
		{
		}
		#endregion
	}
}
