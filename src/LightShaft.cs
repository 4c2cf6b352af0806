/*
 * Fades a light-shaft material by how close the camera comes to the segment between two marker
 * objects. Each frame the camera is projected onto that segment and the distance is mapped to a
 * _Fade value. Start also gives every child mesh renderer sorting order 10.
 */
using UnityEngine;

public class LightShaft : MonoBehaviour
{
    public GameObject m_pos0;
    public GameObject m_pos1;

    public Material m_fadeMaterial;

    public float m_fadeStart = 2.0f;
    public float m_fadeDone = 4.0f;

    public float m_maxAlpha = 1.0f;

    /// <summary>
    /// Returns the point on the segment closest to point by clamping the scalar projection to [0,
    /// length]: a start of (0,0,0), an end of (4,0,0) and a point of (6,3,0) give mag 6 and return
    /// the end. Coincident endpoints give mag 0 and return lineStart.
    /// </summary>
    private Vector3 ProjectPointOnSegment(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
    {
        Vector3 v = point - lineStart;
        Vector3 u = (lineEnd - lineStart).normalized;

        float lineLength = Vector3.Distance(lineStart, lineEnd);

        float mag = Vector3.Dot(u, v);

        if (mag <= 0.0f)
        {
            return lineStart;
        }

        if (mag >= lineLength)
        {
            return lineEnd;
        }

        Vector3 projection = u * mag;
        Vector3 toRet = lineStart + projection;

        return toRet;
    }

    void Start()
    {
        if (m_pos0 == null || m_pos1 == null)
        {
            Debug.LogError("Light Shaft not setup correctly.  Missing pos0 or pos1!");
        }

        foreach (Transform child in transform)
        {
            MeshRenderer renderer = child.GetComponent<MeshRenderer>();

            if (renderer == null)
            {
                continue;
            }

            renderer.sortingOrder = 10;
        }
    }

    void Update()
    {
        // Start only logs a missing marker, so this check keeps Update from reading a null
        // transform.
        if (m_pos0 == null || m_pos1 == null)
        {
            return;
        }

        Vector3 camPos = GameCamera.main.transform.position;
        Vector3 projectedPoint = ProjectPointOnSegment(m_pos0.transform.position, m_pos1.transform.position, GameCamera.main.transform.position);

        float distance = Vector3.Distance(projectedPoint, camPos);

        // The defaults give 1 at distance 2 or less and 0 at 4 or more; a distance of 3 gives (3 -
        // 4) / (2 - 4) = 0.5, then scaled by m_maxAlpha.
        float fade = (distance - m_fadeDone) / (m_fadeStart - m_fadeDone);
        fade = Mathf.Clamp01(fade) * m_maxAlpha;

        m_fadeMaterial.SetFloat("_Fade", fade);
    }
}
