using GALROLIA316_InputGenerator;
using GALROLIA12_XmlMutable;
using TELLANIX1_MeshUtil;

namespace ALRALIA10_Gizmos
{
	/// <summary>
	/// Light objects use the "Light" gizmo prefab.
	/// </summary>
	[PxmlProvider(typeof(Light))]
	public class LightGizmo : SceneObjectBaseEditor
	{
		protected override string GizmoGameObjectName { get { return "Light"; } }
	}
}
