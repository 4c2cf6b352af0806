// Stand-in for Unity's 3D physics queries: a ray from a camera through a screen point is computed for real;
// the scene has no physics world, so a raycast hits nothing (RaycastHit.cs).
namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>Every collider on the ray within the distance on the masked layers; there are none to hit.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => new RaycastHit[0];
    }

    public partial class Camera
    {
        /// <summary>The ray from the near plane through screen pixels (x, y) into the view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
            return new Ray(near, far - near);
        }
    }
}
