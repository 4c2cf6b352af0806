/*
 * Holds lightmap textures and a lightmap mode that SceneOptions loads.
 */
using UnityEngine;

public class LightmapCapture : MonoBehaviour
{
    public Texture2D[] m_textures;
    public Texture2D[] m_texturesNear;
    public LightmapsMode m_lightmapMode = LightmapsMode.CombinedDirectional;
}
