/*
 * Mirrors a UI highlight across tagged objects. Trigger selects or deselects the local
 * ST_UISelectControl. In send mode it also asks the tag manager for the tags matching
 * m_channelPrefix and calls Trigger on each ST_ParallelHighlight found on them. The m_forwarding
 * flag keeps a sender from re-entering its own forwarding loop.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ST_Tag))]
public class ST_ParallelHighlight : MonoBehaviour 
{
    public ST_UISelectControl m_highlight;
    [HideInInspector]
    public bool m_send = false;
    [Tooltip("When in Send Mode, this string must match the beginning characters of the ST_Tag on all ST_ParallelHighlight game objects that will receive from this component")]
    public string m_channelPrefix = string.Empty;
    /// <summary>
    /// This is set only while this component's forwarding loop runs. The finally block clears it
    /// even if a receiver throws, so a later Trigger can forward again.
    /// </summary>
    private bool m_forwarding = false;

    public void Trigger(bool _select)
    {
		if(m_highlight != null)
		{
			m_highlight.UISelect(_select);
		}

        if (m_send && !m_forwarding)
        {
            if (ST_Manager.Instance != null)
            {
                List<ST_Tag> tagList = ST_Manager.Instance.m_tagManager.GetTagsFromPrefix(m_channelPrefix);
                ST_ParallelHighlight parallel = null;
                m_forwarding = true;
                try
                {
                    for (int i = 0; i < tagList.Count; i++)
                    {
                        parallel = tagList[i].GetComponent<ST_ParallelHighlight>();
                        if (parallel != null)
                        {
                            // A receiver that also has send mode on will forward again; a sender
                            // that is already forwarding does not forward a second time.
                            parallel.Trigger(_select);
                        }
                    }
                }
                finally
                {
                    m_forwarding = false;
                }
            }
        }
    }
}
