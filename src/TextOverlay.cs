/*
 * Renders a string into a RenderTexture through this object's camera and label. CaptureText runs
 * the work as a coroutine on G.Instance, so it does not depend on this object already being
 * active. The routine activates the object, waits a frame, sets the text, waits another frame and
 * renders once into target. It then puts back the previous active RenderTexture, disables the
 * camera and deactivates the object again.
 */
using UnityEngine;

/// <summary>
/// Class that is the component for the TextWriter prefab.  It provides the functionality to render text
/// to a RenderTexture.
/// </summary>
public class TextOverlay : Singleton<TextOverlay>
{
    public tk2dTextMesh m_label;

    private Camera m_camera;

    void Start()
    {
        m_camera = GetComponent<Camera>();

        if (m_camera == null)
        {
            GameLog.ErrorMsg("Error in TextWriter.Start - no camera attached to TextWriter game object.");
        }

        if (m_label == null)
        {
            GameLog.ErrorMsg("Error in TextWriter.Start - no label attached to TextWriter game object.");
        }
    }

    public void CaptureText(string text_, RenderTexture target)
    {
        G.Instance.StartCoroutine(CaptureTextRoutine(text_, target));
    }

    private System.Collections.IEnumerator CaptureTextRoutine(string text_, RenderTexture target)
    {
        // If Start found the camera or label missing, the capture does nothing and target is left
        // untouched.
        if (m_camera != null  && m_label != null)
        {
            gameObject.SetActive(true);

            yield return null;
            m_label.text = text_;

            yield return null;

            // The previous active texture is saved here and restored after the render, so code
            // that relies on RenderTexture.active finds the same value.
            RenderTexture swapActive = RenderTexture.active;
            RenderTexture.active = target;

            m_camera.enabled          = true;
            m_camera.targetTexture    = target;

            m_camera.Render();

            m_camera.targetTexture    = null;
            m_camera.enabled          = false;

            RenderTexture.active = swapActive;

            gameObject.SetActive(false);
        }
    }
}
