/*
 * Sets a material's emission from the object's depth in front of the game camera: the maximum
 * emission at depth m_fadeStart or closer, the minimum at m_fadeDone or farther, and the result
 * doubled.
 */
using UnityEngine;

public class FlashLightEffect : MonoBehaviour
{
    public Material m_fadeMaterial;

    public Color m_minEmission;
    public Color m_maxEmission;

    public float m_fadeStart = 2.0f;
    public float m_fadeDone = 4.0f;

    void Start()
    {
    }

    void Update()
    {
        Vector3 position = GameCamera.main.WorldToScreenPoint(transform.position);

        float depth = position.z;

        float fade = (depth - m_fadeDone) / (m_fadeStart - m_fadeDone);
        fade = Mathf.Clamp01(fade);

        Color col = Color.Lerp(m_minEmission, m_maxEmission, fade) * 2.0f;

        m_fadeMaterial.SetColor("_EmissionColor", col);
    }
}
