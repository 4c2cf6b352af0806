// Stand-in for Unity's MovieTexture (a texture that plays a movie): nothing is decoded or drawn; it keeps
// whether it plays, from Play until Stop.
namespace UnityEngine
{
    public sealed class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }
}
