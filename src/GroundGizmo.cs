/*
 * A GizmoClassBase subclass with no members of its own.
 */
using UnityEngine;

public class GroundGizmo : GizmoClassBase
{
	public GroundGizmo()
	{
	}
}
