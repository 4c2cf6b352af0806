using UnityEngine;

/// <summary>
/// Marks a transform that GameObjectUtils.GetBoneList counts as a bone though no skinned mesh uses it.
/// </summary>
public class T_14CB2781 : MonoBehaviour
{
}
