/*
 * Swaps single material slots on a renderer according to game-state variables, where each
 * ExtraMaterial names a slot, a replacement material and the variables it needs. On first setup
 * the original material in each valid slot is cached, the component subscribes to "evaluate"
 * events, and it logs an Evaluate callback with CheckpointManager. Evaluate uses the replacement
 * when all of its variables are nonzero and restores the cached default otherwise.
 */
using System;
using UnityEngine;

public class WardrobeMaterialVariable : MonoBehaviour
{
    [Serializable]
    public class ExtraMaterial
    {
        public string[] m_variables;
        public Material m_material;
        [HideInInspector]
        public Material m_defaultMaterial;
        /// <summary>
        /// A value of -1 means no slot; entries left at -1 are never cached or changed.
        /// </summary>
        public int m_materialIdx = -1;
    }

    public Renderer m_meshToChange;
    const string kTriggerEvaluateKey = "material";

    public ExtraMaterial[] m_extraMaterials;

    bool m_bStarted = false;

    public void Start()
    {
        CacheDefaultMaterials();
    }

    void CacheDefaultMaterials()
    {
        // Prevents running twice, since Evaluate can call this before Start. The flag is set only
        // once both the entry list and the renderer exist, so setup keeps retrying until then.
        if (m_bStarted)
            return;

        if (m_extraMaterials != null && m_meshToChange != null)
        {
            Material[] mats = m_meshToChange.materials;
            for (int i = 0; i < m_extraMaterials.Length; ++i)
            {
                // Example: with three materials, index 2 is cached, but index 3 or -1 is skipped,
                // so that entry's default stays null and Evaluate ignores it.
                if (m_extraMaterials[i] != null && mats.Length > m_extraMaterials[i].m_materialIdx && m_extraMaterials[i].m_materialIdx > -1)
                {
                    m_extraMaterials[i].m_defaultMaterial = mats[m_extraMaterials[i].m_materialIdx];
                }
            }

            if (GameBaseManager.Instance != null && GameBaseManager.Instance.m_eventManager != null)
            {
                GameBaseManager.Instance.m_eventManager.RegisterCallback("evaluate", OnMessageEvent);
            }

            CheckpointManager.LogEvent(gameObject, (id) => Evaluate(), 0);
            if (GameBaseManager.Instance.m_levelManager.LoadInProgress)
            {
                CheckpointManager.PerformCheckpoint();
            }

            m_bStarted = true;
        }
    }

    void OnDestroy()
    {
        if (GameBaseManager.Instance != null && GameBaseManager.Instance.m_eventManager != null)
        {
            GameBaseManager.Instance.m_eventManager.RemoveCallback("evaluate", OnMessageEvent);
        }
        if (gameObject != null)
        {
            CheckpointManager.TryRemoveEventLogs(gameObject);
        }
    }

    public void Evaluate()
    {
        if (m_extraMaterials != null && m_meshToChange != null)
        {
            CacheDefaultMaterials();

            for (int i = 0; i < m_extraMaterials.Length; ++i)
            {
                if (m_extraMaterials[i] != null && m_extraMaterials[i].m_defaultMaterial != null && m_extraMaterials[i].m_materialIdx != -1 && m_extraMaterials[i].m_variables != null && m_extraMaterials[i].m_variables.Length > 0)
                {
                    bool bAllSet = true;
                    for (int j = 0; j < m_extraMaterials[i].m_variables.Length; ++j)
                    {
                        // A variable counts as set when its value in the current game-state model
                        // is nonzero; the first zero ends the check.
                        int iVal = GameBaseManager.Instance.m_gameStateManager.GetCurrentModel().GetVal(m_extraMaterials[i].m_variables[j]);
                        if (iVal == 0)
                        {
                            bAllSet = false;
                            break;
                        }
                    }

                    if (bAllSet)
                    {
                        // The whole materials array is read, edited and assigned back, because
                        // changing an element of the returned array alone does not update the
                        // renderer.
                        Material[] mats = m_meshToChange.materials;
                        mats[m_extraMaterials[i].m_materialIdx] = m_extraMaterials[i].m_material;
                        m_meshToChange.materials = mats;
                    }
                    else
                    {
                        Material[] mats = m_meshToChange.materials;
                        mats[m_extraMaterials[i].m_materialIdx] = m_extraMaterials[i].m_defaultMaterial;
                        m_meshToChange.materials = mats;
                    }
                }
            }
        }
    }

    void OnMessageEvent(string messageKey)
    {
        // The key is trimmed and compared without regard to case, so " Material" also triggers
        // Evaluate.
        messageKey = messageKey.Trim();

        if (messageKey.Equals(kTriggerEvaluateKey, StringComparison.OrdinalIgnoreCase))
        {
            Evaluate();
        }
    }
}
