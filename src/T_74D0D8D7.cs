/*
 * Drives crying and red-eye shader values from public fade fields. FindMaterials picks the first
 * head material and the first eye material whose shader name matches, and Update writes the fades
 * to them every frame. FindMaterials is public, so it can be run again. A field left null by a
 * missing renderer or match is skipped by Update.
 */
using UnityEngine;

public class T_74D0D8D7 : MonoBehaviour
{
    private Material m_cryingMaterial;

    private Material m_redEyeMaterial;

    public SkinnedMeshRenderer m_head;

    public SkinnedMeshRenderer m_eyes;

    public float m_tearFade;

    public float m_wetFade;

    public float m_redFade;

    public float m_redEyeWell;

    private void Start()
    {
        FindMaterials();
    }

    public void FindMaterials()
    {
        if (m_head != null)
        {
            for (int i = 0; i < m_head.materials.Length; i++)
            {
                if (m_head.materials[i].shader.name == "Custom/LISCharacterCrying")
                {
                    m_cryingMaterial = m_head.materials[i];
                    break;
                }
            }
        }

        if (m_eyes != null)
        {
            for (int i = 0; i < m_eyes.materials.Length; i++)
            {
                if (m_eyes.materials[i].shader.name == "Custom/RedEyeShader" || m_eyes.materials[i].shader.name == "Dawn/LISRedEyeShader")
                {
                    m_redEyeMaterial = m_eyes.materials[i];
                    break;
                }
            }
        }
    }
    private void Update()
    {
        if (m_cryingMaterial != null)
        {
            Vector4 strength = Vector4.zero;
            // Tear, wet and red fades go into x, y and z of "_TearsStrength", unclamped, with w
            // left at 0.
            strength.x = m_tearFade;
            strength.y = m_wetFade;
            strength.z = m_redFade;

            m_cryingMaterial.SetVector("_TearsStrength", strength);
        }

        if (m_redEyeMaterial != null)
        {
            Vector4 strength = Vector4.zero;
            // Eye redness tracks three times m_redFade, clamped to 1. It saturates once m_redFade
            // reaches 1/3, and 0.2 gives 0.6.
            strength.x = (Mathf.Clamp01(m_redEyeWell));
            strength.y = (Mathf.Clamp01(m_redFade * 3f));
            m_redEyeMaterial.SetVector("_RedStrength", strength);
        }
    }
}
