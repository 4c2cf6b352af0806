/*
 * Stores per-GameObject enable settings as serialized fields for rendering, lightmapping, saving
 * and nav-mesh processing. Start replaces an out-of-range override with noOverride, and IsEqual
 * compares two nodes on their four boolean flags only.
 */
using UnityEngine;

//////////////////////////////////////////////////////////////////////
//	Description	:	Enables a gameobject for rendering or lightmapping only
//////////////////////////////////////////////////////////////////////
public class EnablerNode : MonoBehaviour {
    /// <summary>
    /// The members take the values 0, 1 and 2, which is the range Start checks against.
    /// </summary>
    public enum EnablerOverride {
        noOverride = 0,
        permanentlyEnable,
        permanentlyDisable
    }

    [Tooltip("Turn on or off before nav mesh")]
    public bool m_enableRenderForNavMesh;
    [Tooltip("Set to permanently on or permanently off and show/hide commands will not change the active state of this node")]
    public EnablerOverride m_override;
    [Tooltip("Turn on or off when lightmapping")]
    public bool m_enabledWhileLightmapping = true;
    [Tooltip("Turn on or off before saving")]
    public bool m_enabledWhileSaving = true;
    [Tooltip("Set to false and enabler processing will not affect children of this node")]
    public bool m_processChildren = true;

    void Start() {
        // A serialized integer outside 0 to 2 is turned into noOverride, so later code only ever
        // sees a named value.
        if((int)m_override < 0 || (int)m_override > 2)  m_override = EnablerOverride.noOverride;
    }

    //////////////////////////////////////////////////////////////////////
    // Name:	IsEqual
    // Desc:	This node is equal to another node
    // Return:	True/False
    //////////////////////////////////////////////////////////////////////
    public bool IsEqual(EnablerNode other) {
        // m_override is not compared, so two nodes with different overrides but matching flags
        // count as equal.
        return(m_enabledWhileLightmapping == other.m_enabledWhileLightmapping && m_enabledWhileSaving == other.m_enabledWhileSaving && m_enableRenderForNavMesh == other.m_enableRenderForNavMesh && m_processChildren == other.m_processChildren);
    }
}
