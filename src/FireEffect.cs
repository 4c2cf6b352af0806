/*
 * Drives a fire shader value on a skinned mesh. Start collects every material of m_skinnedMesh
 * whose shader name equals one fixed name, and Update then writes fireStrength into
 * "_FireStrength" on each of them every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class FireEffect : MonoBehaviour
{
    private List<Material> m_fireMaterials;

    public SkinnedMeshRenderer m_skinnedMesh;

    public float m_fireStrength;

    public float fireStrength
    {
        get
        {
            return m_fireStrength;
        }
        set
        {
            m_fireStrength = value;
        }
    }

    private void Start()
    {
        m_fireMaterials = new List<Material>();
                
        if (m_skinnedMesh != null)
        {
            for (int i = 0; i < m_skinnedMesh.materials.Length; i++)
            {
                // Only materials with that exact shader name are kept. With no match or no mesh
                // the list stays empty, and Update sets nothing.
                if (m_skinnedMesh.materials[i].shader.name == "Dawn/Characters/LISCharacterDreamFire")
                {
                    m_fireMaterials.Add(m_skinnedMesh.materials[i]);
                }
            }
        }
    }

    private void Update()
    {
        if (m_fireMaterials != null)
        {
            for (int i = 0; i < m_fireMaterials.Count; i++)
            {
                m_fireMaterials[i].SetFloat("_FireStrength", fireStrength);
            }
        }
    }
}
