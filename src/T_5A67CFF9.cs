/*
 * Each frame sets the attached Light's shadow resolution from T_8E34015F.s_imGraphicsSettings,
 * using the default or the lower quality field chosen by m_shadowResolution.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class T_5A67CFF9 : MonoBehaviour
{
    public enum ShadowResolution
    {
        kDefault,
        kLower,
    }

    public ShadowResolution m_shadowResolution = ShadowResolution.kDefault;

    private Light m_light;

    private void Start()
    {
        // RequireComponent keeps a Light on this object. It is cached here for Update.
        m_light = GetComponent<Light>();
    }

    private void Update()
    {
        switch (m_shadowResolution)
        {
            case ShadowResolution.kDefault:
                m_light.shadowResolution = T_8E34015F.s_imGraphicsSettings.m_defaultShadowQuality;
                break;

            case ShadowResolution.kLower:
                m_light.shadowResolution = T_8E34015F.s_imGraphicsSettings.m_lowerShadowQuality;
                break;
        }

    }
}
