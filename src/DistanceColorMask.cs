/*
 * Tints a renderer's material by its distance from the game camera: the near color at m_fadeEnd or
 * closer, the material's starting _Color at m_fadeStart or farther, and a linear blend in between.
 */
using UnityEngine;

public class DistanceColorMask : MonoBehaviour
{
    private Renderer m_renderer;
    
    public float m_fadeStart = 8.0f;
    public float m_fadeEnd = 1.5f;
    public Color m_farColor = Color.white;
    public Color m_nearColor = Color.black;

    void Start()
    {
        m_renderer = GetComponent<Renderer>();

        if (m_renderer != null)
        {
            // The inspector value of m_farColor is replaced by the shared material's color, so
            // only m_nearColor is set by hand.
            m_farColor = m_renderer.sharedMaterial.GetColor("_Color");
        }
    }

    void Update()
    {
        if (m_renderer == null)
        {
            return;
        }

        Vector3 lookAt = GameCamera.main.transform.position;

        float distance = Vector3.Distance(transform.position, lookAt);

        // With the defaults 8 and 1.5, a distance of 4.75 gives (4.75 - 1.5) / 6.5 = 0.5, halfway
        // between the two colors.
        float fade = (distance - m_fadeEnd) / (m_fadeStart - m_fadeEnd);
        fade = Mathf.Clamp01(fade);

        float lerp = fade;

        Color col = Color.Lerp(m_nearColor, m_farColor, lerp);

        // renderer.material gives this renderer its own material instance, so other objects that
        // share the material keep their color.
        m_renderer.material.SetColor("_Color", col);
    }
}
