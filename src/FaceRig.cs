using UnityEngine;

/// <summary>
/// Marks the root bone of a character's face, which the face's emotion poses animate.
/// </summary>
public class FaceRig : MonoBehaviour
{
    public Transform m_faceRoot;
}
