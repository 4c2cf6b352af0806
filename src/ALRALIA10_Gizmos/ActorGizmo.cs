/*
 * An editor, tagged PxmlProvider for Actor, whose gizmo prefab name is ActorGizmo and whose debug
 * object name is Actor.
 */
using UnityEngine;

namespace ALRALIA10_Gizmos
{
	[PxmlProvider(typeof(Actor))]
	public class ActorGizmo : SceneObjectBaseEditor
	{
		protected override string DebugGameObjectName { get { return "Actor"; } }
		protected override string GizmoGameObjectName { get { return "ActorGizmo"; } }
	}
}
