
/*
 * An editor, tagged PxmlProvider for T_933DDD42, whose gizmo prefab name is Light; it has no debug
 * object name.
 */
namespace ALRALIA10_Gizmos
{
	[PxmlProvider(typeof(ALRALIA.T_933DDD42))]
	public class LightGizmo : SceneObjectBaseEditor
	{
		protected override string GizmoGameObjectName { get { return "Light"; } }
	}
}
