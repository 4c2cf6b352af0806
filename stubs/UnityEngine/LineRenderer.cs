// Stands in for UnityEngine.LineRenderer: a renderer component the gaze gizmo holds; nothing is drawn.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
    }
}
