using UnityEngine;

/// <summary>
/// Per-level look settings copied into RenderSettings by ApplySettings.
/// </summary>
public class ST_EnvironmentSettings : MonoBehaviour, ST_IAssetModificationProcessable
{
    public bool m_fog = false;
    public Color m_fogColor = Color.black;
    public FogMode m_fogMode = FogMode.Linear;
    /// <summary>
    /// Fog density is used by the exponential fog modes.
    /// </summary>
    public float m_fogDensity = 0.01f;
    /// <summary>
    /// Fog start and end distances are used only in Linear mode; with the defaults, fog ramps
    /// between 10 and 100 units.
    /// </summary>
    public float m_fogStartDistance = 10.0f;
    public float m_fogEndDistance = 100.0f;
    public Color m_ambientColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);
    public Material m_skyboxMaterial = null;
    public float m_haloStrength;
    public float m_flareStrength;
    public float m_flareFadeSpeed;

    // Starting Stand-In Values
    public float m_ampExitVolumeBlendTime = 1.0f;

    // Stand In AMP Settings
    public float m_ampBlendAmount = 0.0f;
    public Texture m_ampLutTexture = null;
    public Texture m_ampLutBlendTexture = null;
    public Texture m_ampMaskTexture = null;

    // INFO: It defaults to everything, including the other AMP collision volumes
    //       as well. If that causes performance issues, I'd recommend having an
    //       AMP_MainVolume layer of your own and changing that, since AMP collision
    //       volumes can't determine which layer they're on.
    public LayerMask m_ampVolumeCollisionMask = ~0;

    // Stand in AMP settings for if you don't use the triggers
    public bool m_ampUseVolumes;
    public Transform m_ampTriggerVolumeProxy = null;

    // Starting Stand-In Values
    public Texture2D m_bloomLensDirtTexture = null;

    // Stand In Bloom Settings.
    public float m_bloomBloomIntensity = 0.05f;
    public float m_bloomLensDirtIntensity = 0.05f;

    public void ProcessAssetModification()
    {
    }

    /// <summary>
    /// Every call overwrites the global render settings, including a null skybox, so the last
    /// object applied wins.
    /// </summary>
    public void ApplySettings()
    {
        RenderSettings.fog = m_fog;
        RenderSettings.fogColor = m_fogColor;
        RenderSettings.fogMode = m_fogMode;
        RenderSettings.fogDensity = m_fogDensity;
        RenderSettings.fogStartDistance = m_fogStartDistance;
        RenderSettings.fogEndDistance = m_fogEndDistance;
        RenderSettings.ambientLight = m_ambientColor;
        RenderSettings.skybox = m_skyboxMaterial;
        RenderSettings.haloStrength = m_haloStrength;
        RenderSettings.flareStrength = m_flareStrength;
        RenderSettings.flareFadeSpeed = m_flareFadeSpeed;
    }
}
