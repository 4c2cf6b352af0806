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

    public List<T_A8FCC1F5> m_selected = new List<T_A8FCC1F5>();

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

    public void SelectObject(T_A8FCC1F5 obj)
    {
        if (!m_selected.Contains(obj))
        {
            m_selected.Add(obj);
        }
    }

    public void DeselectObject(T_A8FCC1F5 obj)
    {
        m_selected.Remove(obj);
    }
}
