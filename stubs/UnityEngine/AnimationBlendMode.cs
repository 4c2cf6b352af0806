// Stands in for UnityEngine.AnimationBlendMode: how a legacy animation state combines with the layers below.
namespace UnityEngine
{
    public enum AnimationBlendMode { Blend, Additive }
}
