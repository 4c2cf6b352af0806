/*
 * When ApplyValues is called, writes inspector values into named shader properties on every listed
 * material. Each override flag that is set writes its group, and properties whose flag is off are
 * left as they are on the material.
 */
using UnityEngine;

public class MaterialPropertyOverrider : MonoBehaviour
{
    public Material[] m_materialsToApplyTo;
    public bool m_overrideRim;
    public float m_rimScale = 1f;
    public float m_rimPower = 7f;
    public bool m_overrideSoftParticles;
    public float m_softParticlesFactor;
    public bool m_overrideScrollSpeed;
    public Vector4 m_scrollSpeed = new Vector4(1f, 3f, 1f, 1f);
    public bool m_overrideFasdeDistances;
    public Vector2 m_fadeStartEnd;
    public bool m_overrideTiling = true;
    public Vector3 m_tiling = new Vector3(0.5f, 0.5f, 0.5f);

    public void ApplyValues()
    {
        for (int i = 0; i < m_materialsToApplyTo.Length; i++)
        {
            ApplyToMaterial(m_materialsToApplyTo[i]);
        }
    }

    private void ApplyToMaterial(Material material)
    {
        if (m_overrideRim)
        {
            material.SetFloat("_RimScale", m_rimScale);
            material.SetFloat("_RimPow", m_rimPower);
        }
        
        if (m_overrideScrollSpeed)
        {
            material.SetVector("_ScrollSpeed", m_scrollSpeed);
        }

        if (m_overrideSoftParticles)
        {
            material.SetFloat("_InvFade", m_softParticlesFactor);
        }

        if (m_overrideFasdeDistances)
        {
            // Converting a Vector2 to a Vector4 fills z and w with 0, so (5, 20) is sent as (5,
            // 20, 0, 0).
            Vector4 tmp = m_fadeStartEnd;
            material.SetVector("_FadeDistance", tmp);
        }

        if (m_overrideTiling)
        {
            // The Vector3 tiling is widened to a Vector4 with w set to 0.
            material.SetVector("_TexTile", m_tiling);
        }
    }
}
