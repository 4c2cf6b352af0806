// Stands in for UnityEngine.Gizmos (the editor's scene-view drawing): keeps the colour; nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
