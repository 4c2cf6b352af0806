// Stand-in for Unity's command buffers (UnityEngine.Rendering.CommandBuffer, CameraEvent,
// BuiltinRenderTextureType) and the camera's list of them: plain state holders. A buffer keeps the blits
// put into it until it is cleared, and a camera keeps the buffers added at each point of its rendering;
// nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum CameraEvent
    {
        BeforeForwardOpaque
    }

    public enum BuiltinRenderTextureType
    {
        None,
        CameraTarget
    }

    public class CommandBuffer
    {
        /// <summary>One blit of the buffer: from the source to the destination through the material.</summary>
        private struct BlitCommand
        {
            public BuiltinRenderTextureType source;
            public BuiltinRenderTextureType destination;
            public Material material;
        }

        private readonly List<BlitCommand> m_blits = new List<BlitCommand>();

        public string name { get; set; }

        public void Blit(BuiltinRenderTextureType source, BuiltinRenderTextureType dest, Material mat)
        {
            m_blits.Add(new BlitCommand { source = source, destination = dest, material = mat });
        }

        public void Clear()
        {
            m_blits.Clear();
        }
    }
}

namespace UnityEngine
{
    public partial class Camera
    {
        private readonly Dictionary<Rendering.CameraEvent, List<Rendering.CommandBuffer>> m_commandBuffers = new Dictionary<Rendering.CameraEvent, List<Rendering.CommandBuffer>>();

        public void AddCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer)
        {
            if (!m_commandBuffers.TryGetValue(evt, out List<Rendering.CommandBuffer> buffers))
            {
                m_commandBuffers[evt] = buffers = new List<Rendering.CommandBuffer>();
            }
            buffers.Add(buffer);
        }
    }
}
