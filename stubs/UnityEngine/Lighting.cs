// Stand-in for Unity's Light: a plain state holder (intensity, colour, culling mask); nothing is lit.
namespace UnityEngine
{
    public partial class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public int cullingMask { get; set; } = -1;
        /// <summary>A light baked into lightmaps; the stand-in's lights are realtime unless set.</summary>
        public bool isBaked { get; set; }
    }
}
