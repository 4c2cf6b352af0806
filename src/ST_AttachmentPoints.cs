/*
 * Holds an inspector-set list of transforms and a hidden string list; its modification hook does
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ST_AttachmentPoints : MonoBehaviour, ST_IAssetModificationProcessable
{
    public List<Transform> m_attachmentPoints;

    [HideInInspector]
    public List<string> attachmentPoints;

    public void ProcessAssetModification()
    {
    }
}
