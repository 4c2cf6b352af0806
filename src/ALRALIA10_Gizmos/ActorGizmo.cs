using UnityEngine;
using ALRALIA4_Scene;
using ALRALIA1_SceneBase.SceneObject;
using ALRALIA9_Components;
using GALROLIA12_XmlMutable;
using GALROLIA13_ValueTypes;

namespace ALRALIA10_Gizmos
{
	/// <summary>
	/// Actors use the "ActorGizmo" prefab plus an "Actor" debug object name.
	/// </summary>
	[PxmlProvider(typeof(Actor))]
	public class ActorGizmo : SceneObjectBaseEditor
	{
		protected override string DebugGameObjectName { get { return "Actor"; } }
		protected override string GizmoGameObjectName { get { return "ActorGizmo"; } }
	}
}
