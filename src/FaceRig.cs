using UnityEngine;

/// <summary>
/// Marks the root bone of a character's face, which the face's emotion poses animate.
/// </summary>
public class FaceRig : MonoBehaviour
{
    public Transform m_faceRoot;

    /// <summary>The transform's path from its root object, names joined by '/'.</summary>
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
