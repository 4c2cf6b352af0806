using UnityEngine;

/// <summary>
/// The animated skeleton of a character; GameObjectUtils names its bones by full transform path.
/// </summary>
public class T_FBE2EFC2 : MonoBehaviour
{
    public Transform m_mouthRoot;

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

    /// <summary>
    /// The bones the animation baker records and plays back, in one fixed order: every transform
    /// below the skeleton, each branch depth first.
    /// </summary>
    public Transform[] GetBakedBones()
    {
        Transform[] all = GetComponentsInChildren<Transform>(true);
        Transform[] bones = new Transform[all.Length - 1];
        System.Array.Copy(all, 1, bones, 0, bones.Length);
        return bones;
    }
}
