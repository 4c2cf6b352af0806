/*
 * Trigger collider that passes entry events to an owning ST_Hotspot, naming itself by the friendly
 * name of a sibling ST_Tag. Start puts the object on the "WorldInteraction" layer when that layer
 * exists, caches the collider and switches it off except in the walk-test world, then looks for an
 * owner in the parents if none was assigned. When the owner's Interact returns false for this tag
 * name, the collider turns itself off. Enable can run before Start because it fetches the collider
 * itself.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Collider), typeof(ST_Tag))]
public class ST_HotspotSubCollider : MonoBehaviour
{
    public ST_Hotspot m_owningHotspot;
    public string m_tagName;

    private Collider m_collider;


    public void Awake()
    {

    }


    // Use this for initialization
    public void Start() 
    {
        int worldInteractionsLayer = LayerMask.NameToLayer("WorldInteraction");
        if (worldInteractionsLayer == -1)
        {
            ST_Log.WarningMsg("ST_Hotspot.Start(): Could not find required \"WorldInteraction\" layer to enforce layer of ST_Hotspot.");
        }
        else
        {
            gameObject.layer = worldInteractionsLayer;
        }

        // Cache the collider reference.
        m_collider = GetComponent<Collider>();
        // Outside the walk-test world the collider stays off until Enable(true) is called, so
        // triggers fire only once activated.
        if (m_collider != null && !ST_PlatformManager.Instance.IsUnityWalkTestWorld())
        {
            // Start the hotspot disabled so it's only activated when we want it to be.
            m_collider.enabled = false;
        }

        // Check on the tag component.
        ST_Tag tag = GetComponent<ST_Tag>();
        if (tag != null)
        {
            m_tagName = tag.m_friendlyName;
        }
        else
        {
            ST_Log.WarningMsg(String.Format("ST_HotspotSubCollider: {0} has no ST_Tag sibling component!", name));
        }
        
        // Make sure we have a valid ST_Hotspot pointer.
        if (m_owningHotspot == null)
        {
            m_owningHotspot = GetComponentInParent<ST_Hotspot>();
            if (m_owningHotspot == null)
            {
                ST_Log.ErrorMsg(String.Format("ST_HotspotSubCollider: {0} does not have an ST_Hotspot set and none could be found in its parents", name)); 
            }
        }
    }


    public void OnTriggerEnter(Collider other)
    {
        // A false result turns this sub-collider off, so it stops firing until something enables
        // it again.
        if (!m_owningHotspot.Interact(m_tagName))
        {
            // Disable the hotspot.
            Enable(false);
        }
    }


    public void Enable(bool enable)
    {
        if (m_collider == null) 
        {
            m_collider = gameObject.GetComponent<Collider>(); 
        }
        
        if (m_collider != null) 
        {
            m_collider.enabled = enable; 
        }
        else
        {
            ST_Log.ErrorMsg(String.Format("ST_HotspotSubCollider: {0} does not have an collider setup", name));
        }
    }
}
