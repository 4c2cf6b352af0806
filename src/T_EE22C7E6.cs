/*
 * A selectable control that reports selection changes to a shared highlight manager. Update
 * reports a new selection and LateUpdate reports a deselection. Each one then copies m_isSelected
 * into m_previousSelected, so a change is sent once. The call is skipped while the manager is
 * null, but the change is still recorded.
 */
using UnityEngine;

[AddComponentMenu("")]
public class T_EE22C7E6 : ST_UISelectControl
{
    public T_4679B25C.HighlightMode m_highlightMode = T_4679B25C.HighlightMode.kOutlineHatch;
    [Tooltip("Used when doing hatching")]
    public Vector2 m_hatchScale = new Vector2(1f, 1f);

    public int meshIndex = -1;

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        if (m_isSelected && !m_previousSelected)
        {
            if (T_4679B25C.s_highlightManager != null)
            {
                T_4679B25C.s_highlightManager.SelectObject(this);
            }
            m_previousSelected = m_isSelected;
        }
    }

    protected void LateUpdate()
    {
        if (!m_isSelected && m_previousSelected)
        {
            if (T_4679B25C.s_highlightManager != null)
            {
                T_4679B25C.s_highlightManager.DeselectObject(this);
            }
            m_previousSelected = m_isSelected;
        }
    }

    public void OnWillRenderObject()
    {
        if (m_isSelected)
        {
        }
    }
}
