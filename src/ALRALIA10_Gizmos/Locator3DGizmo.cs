/*
 * An editor, tagged PxmlProvider for Locator, whose gizmo prefab name is Locator; it has no debug
 * object name.
 */
using UnityEngine;

namespace ALRALIA10_Gizmos
{
	[PxmlProvider(typeof(Locator))]
	public class Locator3DGizmo : SceneObjectBaseEditor
	{
		protected override string GizmoGameObjectName { get { return "Locator"; } }
	}
}
