/*
 * Keeps a scene's shadow setup and main light in line with its own fields and the global graphics
 * settings, and gives each named IMTag in the scene a unique name. Update reapplies shadow
 * distance, cascade count and splits to Unity's QualitySettings every frame, writing only values
 * that differ. Start sets the light's shadow resolution and warms up any shader variants.
 * UpdateTagDictionary must be called by other code; it scans every root object of the scene and
 * rebuilds m_tagsNames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utilities;

public class IMScene : MonoBehaviour
{
	//fog settings
	public LightProbes m_lightProbes;
	public bool m_fogEnabled;
	public Color m_fogColor;
	public float m_fogDensity;
	public float m_fogEndDistance;
	public FogMode m_fogMode;
	public float m_fogStartDistance;
	
	public Texture2D[] m_reminderTextures;
	
	public Light m_mainDirectionalLight;

#region Shadows
    [Range(1, 100)]
    public float m_shadowDistance = 30;
    [Range(0, 4)]
    public int m_shadowCascades = 4;
    [Range(0, 100)]
    public float m_cascade2Split = 40;
    /// <summary>
    /// Each component is one cascade's width in percent, not a cumulative split; Update turns them
    /// into running totals.
    /// </summary>
    public Vector3 m_cascade4Split = new Vector3(6, 11.6f, 23.3f);
#endregion

    [Tooltip("Create shader variant for this level in StoryTeller while running game in Editor. Save it to Published/ShaderVariants")]
    public ShaderVariantCollection m_shaderVariants;

    /// <summary>
    /// Unique, non-null tag names in scan order, as rebuilt by UpdateTagDictionary.
    /// </summary>
    public List<string> m_tagsNames = new List<string>();

    public void Update()
    {
        // This runs every frame, so a change to the graphics quality setting reaches the light
        // without reloading the scene.
        if (m_mainDirectionalLight != null && m_mainDirectionalLight.shadowResolution != GraphicsSettingsManager.s_imGraphicsSettings.m_mainDirectionalshadowQuality)
        {
            m_mainDirectionalLight.shadowResolution = GraphicsSettingsManager.s_imGraphicsSettings.m_mainDirectionalshadowQuality;
        }
        if (UnityEngine.QualitySettings.shadowDistance != m_shadowDistance )
        {
            UnityEngine.QualitySettings.shadowDistance = m_shadowDistance;
        }

        if (UnityEngine.QualitySettings.shadowCascades != m_shadowCascades)
        {
            UnityEngine.QualitySettings.shadowCascades = m_shadowCascades;
        }

        // Any count other than 2 uses the four-way split.
        if (UnityEngine.QualitySettings.shadowCascades > 0)
        {
            if (UnityEngine.QualitySettings.shadowCascades == 2)
            {
                float value = m_cascade2Split / 100f;
                if (value != UnityEngine.QualitySettings.shadowCascade2Split)
                {
                    UnityEngine.QualitySettings.shadowCascade2Split = value;
                }
            }
            else
            {
                // With the defaults, (6, 11.6, 23.3) becomes (0.06, 0.116, 0.233), and the running
                // sums below give (0.06, 0.176, 0.409).
                Vector3 value = m_cascade4Split / 100.0f;
                value.y = value.x + value.y;
                value.z = value.y + value.z;
                if (value != UnityEngine.QualitySettings.shadowCascade4Split)
                {
                    UnityEngine.QualitySettings.shadowCascade4Split = value;
                }
            }
        }
    }

    void Start()
    {
        if (m_mainDirectionalLight != null)
        {
            m_mainDirectionalLight.shadowResolution = GraphicsSettingsManager.s_imGraphicsSettings.m_mainDirectionalshadowQuality;
        }

        if (m_shaderVariants != null)
        {
            ProfilerHelper.StartProfile("ShaderWarmup", true);
            m_shaderVariants.WarmUp();
            ProfilerHelper.EndProfile("ShaderWarmup");
        }
    }

    public void UpdateTagDictionary()
    {
        if (this.gameObject != null)
        {
            m_tagsNames.Clear();  
            List<IMTag> allTags = new List<IMTag>();

            GameObject[] rootObjects = this.gameObject.scene.GetRootGameObjects();
            for (int i = 0; i < rootObjects.Length; i++)
            {
                List<IMTag> tags = new List<IMTag>();
                rootObjects[i].GetComponentsInChildren(tags);
                allTags.AddRange(tags);
            }

            // Goes up by one per renamed tag, so renameCounter - 1 is the rename count in the
            // warning.
            int renameCounter = 1;
            for (int i = 0; i < allTags.Count; i++)
            {
                // Tags with a null name are neither renamed nor listed.
                if (allTags[i].m_friendlyName == null)
                {
                    continue;
                }

                bool renamedCounter = false;
                // The suffix is added to the tag's own field and repeats while clashes remain: a
                // second "Door" becomes "Door-01"; if that exists too, it becomes "Door-01-01". A
                // third "Door" gets "-02".
                while (m_tagsNames.Contains(allTags[i].m_friendlyName))
                {
                    allTags[i].m_friendlyName += "-" + renameCounter.ToString("D2");
                    if (!renamedCounter)
                    {
                        renameCounter++;
                        renamedCounter = true;
                    }
                }
                m_tagsNames.Add(allTags[i].m_friendlyName);
            }

            if (renameCounter > 1)
                DebugMsg.WarningMsg("Warning in IMScene.UpdateTagDictionary(), found " + (renameCounter - 1) + " tags with identical names.\nThese tags have been auto-renamed.");
        }
        else
        {
            DebugMsg.WarningMsg("Warning in IMScene.UpdateTagDictionary - IMScene not attached to valid game object.");
        }
    }

	public void ApplyFogSettings()
	{
	}
}
