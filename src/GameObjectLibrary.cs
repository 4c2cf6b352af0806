using UnityEngine;

/// <summary>
/// The library of editor gizmo prefabs the scene-object editors build their gizmos from.
/// </summary>
public class GameObjectLibrary
{
	public static readonly GameObjectLibrary Singleton = new GameObjectLibrary();

	/// <summary>The gizmos that draw themselves in GL (the path gizmos), each registered while it lives.</summary>
	public readonly System.Collections.Generic.List<GizmoClassBase> m_glGizmos = new System.Collections.Generic.List<GizmoClassBase>();

	public void RegisterGlGizmo(GizmoClassBase gizmo)
	{
		m_glGizmos.Add(gizmo);
	}

	public void ReleaseGlGizmo(GizmoClassBase gizmo)
	{
		m_glGizmos.Remove(gizmo);
	}

	/// <summary>The gizmo prefab of that name (Resources/Gizmos/&lt;name&gt;); null when there is none.</summary>
	public static GameObject GetGizmoPrefab(string name)
	{
		return Resources.Load<GameObject>("Gizmos/" + name);
	}
}
