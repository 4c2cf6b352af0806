// Stand-in for Unity's navigation-mesh obstacle: a component that is switched on and off (no mesh is carved).
namespace UnityEngine.AI
{
    public class NavMeshObstacle : Behaviour
    {
    }
}
