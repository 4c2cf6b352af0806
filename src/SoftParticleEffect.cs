using UnityEngine;

/// <summary>
/// Keyed soft-particle look: feeds its fade factor and tint to its renderer's material each frame
/// (the renderer attribute setter writes both).
/// </summary>
public class SoftParticleEffect : MonoBehaviour
{
    public float softParticleFactor = 1f;
    public Color32 color = new Color32(255, 255, 255, 255);

    private Renderer m_renderer;

    private void Start()
    {
        m_renderer = GetComponent<Renderer>();
    }

    private void Update()
    {
        if (m_renderer != null)
        {
            m_renderer.material.SetFloat("_InvFade", softParticleFactor);
            m_renderer.material.SetColor("_TintColor", color);
        }
    }
}
