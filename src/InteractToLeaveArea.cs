/*
 * Shows a leave-area prompt while something is inside the trigger, tied to a hotspot that must
 * have exactly one active verb. Start falls back to a hotspot on the same object. On entry, the
 * code either shows the prompt or logs why it could not. On exit, the prompt is hidden.
 */
using UnityEngine;

public class InteractToLeaveArea : MonoBehaviour {

    public string m_text;
    public string m_textKey;
    public string m_textSheet;

    public T_6FD30C1C m_hotspot;

	// Use this for initialization
	public void Start () {
		if (m_hotspot == null)
        {
            m_hotspot = GetComponent<T_6FD30C1C>();
        }

        if (m_hotspot == null)
        {
            T_EF48DC26.ErrorMsg("InteractToLeaveArea: No ST_Hotspot component was set or found on the game object, please add one.");
        }
	}

    public void OnTriggerEnter(Collider col)
    {
        // There is no filter on which collider entered; any collider can show the prompt.
        if (m_hotspot != null && m_hotspot.m_hotspotObj != null && m_hotspot.m_activeVerbs.Count == 1)
        {
            T_A6E913D1.Instance.m_dawnUI.ShowInteractToLeave(true, m_text, m_textKey, m_textSheet, m_hotspot);
        }

        // The chain mirrors the show condition, so the message stays empty exactly when the prompt
        // was shown.
        string _msg = string.Empty;
        if (m_hotspot == null)
        {
            _msg = "no hotspot is attached";
        }
        else if (m_hotspot.m_hotspotObj == null)
        {
            _msg = "attached hotspot is not active in freeroam";
        }
        else if (m_hotspot.m_activeVerbs.Count == 0)
        {
            _msg = "no verbs are active on this hotspot";
        }
        else if (m_hotspot.m_activeVerbs.Count > 1)
        {
            _msg = "more than one verb is active, this is ambiguous, ensure that only one verb is active.";
        }

        if (!string.IsNullOrEmpty(_msg))
        {
            T_EF48DC26.ErrorMsg(string.Format("InteractToLeave: Trigger entered, but {0}", _msg));
        }
    }

    public void OnTriggerExit(Collider col)
    {
        // Hides the prompt unconditionally, even if it was never shown.
        T_A6E913D1.Instance.m_dawnUI.ShowInteractToLeave(false, string.Empty, string.Empty, string.Empty, null);
    }
}
