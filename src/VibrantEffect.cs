/*
 * Sends eight inspector-tuned wrinkle weights, each in the range -1 to 1, to a material as two
 * Vector4 shader properties. Each group of four is uploaded only on frames when one of its values
 * has changed.
 */
using UnityEngine;

public class VibrantEffect : MonoBehaviour
{
    public Material m_wrinkleMaterial;

    [Range(-1f, 1f)]
    public float m_wrinkleWeight0;
    [Range(-1f, 1f)]
    public float m_wrinkleWeight1;
    [Range(-1f, 1f)]
    public float m_wrinkleWeight2;
    [Range(-1f, 1f)]
    public float m_wrinkleWeight3;

    [Range(-1f, 1f)]
    public float m_wrinkleWeight4;
    [Range(-1f, 1f)]
    public float m_wrinkleWeight5;
    [Range(-1f, 1f)]
    public float m_wrinkleWeight6;
    [Range(-1f, 1f)]
    public float m_wrinkleWeight7;

    /// <summary>
    /// Last values sent to the material. Because these start at zero, weights that are all left at
    /// zero are never uploaded until one of them changes.
    /// </summary>
    Vector4 m_prev03 = Vector4.zero;
    Vector4 m_prev47 = Vector4.zero;

    public void Update()
    {
        if (m_wrinkleMaterial != null)
        {
            // Exact float comparison works here because the cached copy is assigned from these
            // same fields, so an unchanged weight always compares equal.
            if (m_prev03.x != m_wrinkleWeight0 ||
                m_prev03.y != m_wrinkleWeight1 ||
                m_prev03.z != m_wrinkleWeight2 ||
                m_prev03.w != m_wrinkleWeight3)
            {
                m_prev03.x = m_wrinkleWeight0;
                m_prev03.y = m_wrinkleWeight1;
                m_prev03.z = m_wrinkleWeight2;
                m_prev03.w = m_wrinkleWeight3;
                m_wrinkleMaterial.SetVector("_WrinkleWeights03", m_prev03);
            }

            // Weights 4 to 7 are tracked separately, so editing one group does not resend the
            // other.
            if (m_prev47.x != m_wrinkleWeight4 ||
                m_prev47.y != m_wrinkleWeight5 ||
                m_prev47.z != m_wrinkleWeight6 ||
                m_prev47.w != m_wrinkleWeight7)
            {
                m_prev47.x = m_wrinkleWeight4;
                m_prev47.y = m_wrinkleWeight5;
                m_prev47.z = m_wrinkleWeight6;
                m_prev47.w = m_wrinkleWeight7;
                m_wrinkleMaterial.SetVector("_WrinkleWeights47", m_prev47);
            }

        }
    }
}
