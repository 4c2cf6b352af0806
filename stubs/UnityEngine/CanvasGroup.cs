// Stand-in for the engine's canvas group: the alpha it applies to the widgets under it, kept for the game to read.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}
