using UnityEngine;

/// <summary>
/// The library of editor gizmo prefabs the scene-object editors build their gizmos from.
/// </summary>
public static class GameObjectLibrary
{
	/// <summary>The gizmo prefab of that name (Resources/Gizmos/&lt;name&gt;); null when there is none.</summary>
	public static GameObject GetGizmoPrefab(string name)
	{
		return Resources.Load<GameObject>("Gizmos/" + name);
	}
}
