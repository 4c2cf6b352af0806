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
        UpdateBoneList(false);
        return m_bakedBones;
    }

    private Transform[] m_bakedBones;

    /// <summary>
    /// Collects the baked bones from the hierarchy below: the first time, or again when force is set
    /// (after bones were added or removed).
    /// </summary>
    public void UpdateBoneList(bool force)
    {
        if (m_bakedBones != null && !force)
        {
            return;
        }
        Transform[] all = GetComponentsInChildren<Transform>(true);
        m_bakedBones = new Transform[all.Length - 1];
        System.Array.Copy(all, 1, m_bakedBones, 0, m_bakedBones.Length);
    }
}
