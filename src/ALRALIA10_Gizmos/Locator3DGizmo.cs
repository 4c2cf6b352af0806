using UnityEngine;
using GALROLIA12_XmlMutable;
using GALROLIA13_ValueTypes;
using BRAROTOR8_SceneBase;
using ALRALIA9_Components;

namespace ALRALIA10_Gizmos
{
	/// <summary>
	/// Locator objects only need the "Locator" gizmo prefab.
	/// </summary>
	[PxmlProvider(typeof(Locator))]
	public class Locator3DGizmo : SceneObjectBaseEditor
	{
		protected override string GizmoGameObjectName { get { return "Locator"; } }
	}
}
