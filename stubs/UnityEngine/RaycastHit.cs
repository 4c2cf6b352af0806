// Stand-in for Unity's RaycastHit: what a ray struck. Nothing is ever struck in the stand-in (a raycast hits
// nothing), so it is only ever the empty hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        /// <summary>The collider struck; null for the empty hit.</summary>
        public Collider collider { get; internal set; }
    }
}
