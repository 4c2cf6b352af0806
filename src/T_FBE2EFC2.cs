using UnityEngine;

/// <summary>
/// The animated skeleton of a character; GameObjectUtils names its bones by full transform path.
/// </summary>
public class T_FBE2EFC2 : MonoBehaviour
{
    /// <summary>
    /// The names from the scene root down to the transform, joined by '/'.
    /// </summary>
    public static string GetFullTransformPath(Transform transform)
    {
        string path = transform.name;
        for (Transform parent = transform.parent; parent != null; parent = parent.parent)
        {
            path = parent.name + "/" + path;
        }
        return path;
    }
}
