// Stand-in for rendering into a texture: a camera's target texture, the active render texture, and Camera.Render,
// which draws nothing (no picture exists; the texture keeps what it had, as Graphics.Blit copies nothing).
namespace UnityEngine
{
    public partial class Camera
    {
        /// <summary>Where the camera renders; null for the screen.</summary>
        public RenderTexture targetTexture { get; set; }

        /// <summary>Renders the camera once, now: nothing is drawn.</summary>
        public void Render() { }
    }

    public partial class RenderTexture
    {
        /// <summary>The render texture drawing goes to; null for the screen.</summary>
        public static RenderTexture active { get; set; }
    }
}
