/*
 * Groups a set of T_9E2FDFCF buttons laid out by a UITable. Awake subscribes to control-scheme
 * changes and initializes each button, and OnDestroy removes that subscription. Each scheme change
 * forwards SetControlType to every button and then repositions the table so the layout fits their
 * new content. Show, Hide and SetVisible change visibility and reposition where needed.
 */
using UnityEngine;
using M = UnityEngine.MonoBehaviour;

public class T_1FBA79F9 : MonoBehaviour
{

    public T_9E2FDFCF[] m_buttons;
    public UITable m_table;

    public void Awake()
    {
        UICamera.onSchemeChange += SetControlType;
        SetControlType();

        for (int i = 0; i < m_buttons.Length; i++)
        {
            m_buttons[i].Init();
        }
    }

    public void OnEnable()
    {
        m_table.Reposition();
    }

    private void OnDestroy()
    {
        UICamera.onSchemeChange -= SetControlType;
    }

    public void Show()
    {
        m_table.gameObject.SetActive(true);
        m_table.Reposition();
    }

    public void SetVisible(int index, bool visible, bool reposition = true)
    {
        // Out-of-range indices are ignored; pass reposition as false to change several buttons and
        // reposition once at the end.
        if(index >= 0 && index < m_buttons.Length) {
            m_buttons[index].SetVisible(visible);
            if(reposition) {
                m_table.Reposition();
            }
        }
    }

    public void Hide()
    {
        m_table.gameObject.SetActive(false);
    }

    public bool IsHidden()
    {
        return !m_table.gameObject.activeSelf;
    }

    public void SetControlType()
    {
        for(int i = 0; i < m_buttons.Length; i++) {
            if(m_buttons[i] != null) {
                m_buttons[i].SetControlType();
            }
        }

        m_table.Reposition();
    }

    public void UpdateAcceptingInput(bool accepting)
    {
         for(int i = 0; i < m_buttons.Length; i++) {
            m_buttons[i].AcceptingInput = accepting;
        }
    }
}
