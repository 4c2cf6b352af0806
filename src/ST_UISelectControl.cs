using UnityEngine;

/// <summary>
/// Base of an object that can be highlighted (selected) in the world: the selection flag and the flag
/// as last seen by the subclass's Update, which pushes changes to the highlight manager. Called
/// ST_UISelectControl where a parallel highlight forwards a menu highlight to it.
/// </summary>
public class ST_UISelectControl : MonoBehaviour
{
    public bool m_isSelected;
    protected bool m_previousSelected;

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    public void UISelect(bool select)
    {
        m_isSelected = select;
    }
}
