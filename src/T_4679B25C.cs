using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The highlight manager: keeps the world objects currently highlighted, which their highlight
/// components add and remove as they are selected and deselected. The active one is s_highlightManager.
/// </summary>
public class T_4679B25C : MonoBehaviour
{
    public enum HighlightMode
    {
        kOutlineHatch,
    }

    public static T_4679B25C s_highlightManager;

    public List<ST_UISelectControl> m_selected = new List<ST_UISelectControl>();

    private void Awake()
    {
        s_highlightManager = this;
    }

    private void OnDestroy()
    {
        if (s_highlightManager == this)
        {
            s_highlightManager = null;
        }
    }

    public void SelectObject(ST_UISelectControl obj)
    {
        if (!m_selected.Contains(obj))
        {
            m_selected.Add(obj);
        }
    }

    public void DeselectObject(ST_UISelectControl obj)
    {
        m_selected.Remove(obj);
    }
}
