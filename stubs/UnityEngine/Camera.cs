// Stand-in for Unity's Camera and what renders through it (RenderTexture, Cubemap, Graphics.Blit, GL,
// RenderSettings, SystemInfo): plain state holders. A camera keeps its view settings and computes its
// matrices and screen points for real; nothing is drawn, so a blit or a GL line leaves no picture.
using System.Linq;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public enum MonoOrStereoscopicEye { Left, Right, Mono }

        /// <summary>The first enabled camera tagged "MainCamera" in the active hierarchy, or null.</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera"));

        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public Color backgroundColor { get; set; } = Color.black;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public int cullingMask { get; set; } = -1;
        public MonoOrStereoscopicEye stereoActiveEye => MonoOrStereoscopicEye.Mono;

        public float pixelWidth => Screen.width * rect.width;
        public float pixelHeight => Screen.height * rect.height;
        public float aspect => pixelHeight > 0f ? pixelWidth / pixelHeight : 1f;

        /// <summary>World to view space; the view looks down its -z axis, as in Unity.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 flip = Matrix4x4.identity;
                flip.m22 = -1f;
                return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
            }
        }

        public Matrix4x4 cameraToWorldMatrix => worldToCameraMatrix.inverse;

        public Matrix4x4 projectionMatrix
        {
            get
            {
                float n = nearClipPlane, f = farClipPlane;
                Matrix4x4 m = new Matrix4x4();
                if (orthographic)
                {
                    float h = orthographicSize, w = h * aspect;
                    m.m00 = 1f / w;
                    m.m11 = 1f / h;
                    m.m22 = -2f / (f - n);
                    m.m23 = -(f + n) / (f - n);
                    m.m33 = 1f;
                }
                else
                {
                    float t = 1f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
                    m.m00 = t / aspect;
                    m.m11 = t;
                    m.m22 = -(f + n) / (f - n);
                    m.m23 = -2f * f * n / (f - n);
                    m.m32 = -1f;
                }
                return m;
            }
        }

        /// <summary>Screen pixels of a world point; z is its distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 view = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 clip = projectionMatrix * new Vector4(view.x, view.y, view.z, 1f);
            float w = clip.w != 0f ? clip.w : 1f;
            float x = (clip.x / w + 1f) * 0.5f * pixelWidth + rect.x * Screen.width;
            float y = (clip.y / w + 1f) * 0.5f * pixelHeight + rect.y * Screen.height;
            return new Vector3(x, y, -view.z);
        }

        /// <summary>The world point under screen pixels (x, y) at distance z in front of the camera; WorldToScreenPoint undone.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Matrix4x4 p = projectionMatrix;
            float nx = (position.x - rect.x * Screen.width) / pixelWidth * 2f - 1f;
            float ny = (position.y - rect.y * Screen.height) / pixelHeight * 2f - 1f;
            float vz = -position.z;
            float w = p.m32 * vz + p.m33;
            Vector3 view = new Vector3((nx * w - p.m02 * vz - p.m03) / p.m00, (ny * w - p.m12 * vz - p.m13) / p.m11, vz);
            return cameraToWorldMatrix.MultiplyPoint3x4(view);
        }

        /// <summary>Screen pixels as a fraction of the camera's viewport (0..1 inside it); z is kept.</summary>
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3((position.x - rect.x * Screen.width) / pixelWidth, (position.y - rect.y * Screen.height) / pixelHeight, position.z);

        /// <summary>The corners of the view at distance z, in camera space: bottom-left, top-left, top-right, bottom-right.</summary>
        public void CalculateFrustumCorners(Rect viewport, float z, MonoOrStereoscopicEye eye, Vector3[] outCorners)
        {
            float halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            float halfW = halfH * aspect;
            float x0 = (viewport.x * 2f - 1f) * halfW, x1 = ((viewport.x + viewport.width) * 2f - 1f) * halfW;
            float y0 = (viewport.y * 2f - 1f) * halfH, y1 = ((viewport.y + viewport.height) * 2f - 1f) * halfH;
            outCorners[0] = new Vector3(x0, y0, z);
            outCorners[1] = new Vector3(x0, y1, z);
            outCorners[2] = new Vector3(x1, y1, z);
            outCorners[3] = new Vector3(x1, y0, z);
        }
    }

    public partial class RenderTexture : Texture
    {
        public int depth { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    public class Cubemap : Texture { }

    /// <summary>Blits copy nothing: no picture exists.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { Blit(source, dest, mat, -1); }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { mat?.SetTexture("_MainTex", source); }
    }

    /// <summary>Immediate-mode drawing: keeps the matrix stack and the current colour; nothing is drawn.</summary>
    public static class GL
    {
        public const int LINES = 1;
        private static readonly System.Collections.Generic.Stack<Matrix4x4> s_stack = new System.Collections.Generic.Stack<Matrix4x4>();
        public static Matrix4x4 modelview { get; set; } = Matrix4x4.identity;
        public static UnityEngine.Color color { get; private set; } = UnityEngine.Color.white;
        public static void PushMatrix() { s_stack.Push(modelview); }
        public static void PopMatrix() { modelview = s_stack.Count > 0 ? s_stack.Pop() : Matrix4x4.identity; }
        public static void MultMatrix(Matrix4x4 m) { modelview = modelview * m; }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(UnityEngine.Color c) { color = c; }
        public static void Vertex3(float x, float y, float z) { }
    }

    public static partial class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static float fogStartDistance { get; set; } = 0f;
        public static float fogEndDistance { get; set; } = 300f;
    }

    /// <summary>The machine the stand-in reports: image effects and 3D textures are supported.</summary>
    public static class SystemInfo
    {
        public static bool supportsImageEffects => true;
        public static bool supports3DTextures => true;
        /// <summary>The machine's memory in MB; no graphics device draws, so it is the null device with no memory.</summary>
        public static int systemMemorySize => (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static string graphicsDeviceName => "Null Device";
        public static int graphicsMemorySize => 0;
    }
}
