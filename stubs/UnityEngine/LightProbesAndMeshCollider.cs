// Stand-in for Unity's light-probe modes of a renderer (UnityEngine.Rendering.LightProbeUsage) and the mesh
// collider: plain values kept as set; nothing is lit or hit.
namespace UnityEngine.Rendering
{
    public enum LightProbeUsage
    {
        Off = 0,
        BlendProbes = 1,
        UseProxyVolume = 2,
        CustomProvided = 4
    }
}

namespace UnityEngine
{
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }
}
