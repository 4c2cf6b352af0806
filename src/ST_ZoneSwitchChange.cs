/*
 * Box trigger zone that, when the main character enters, passes its selector and label strings to
 * ChangeSelectorLabel on the ST_SoundEmitter on itself or a parent. If no emitter is found, the
 * zone destroys its GameObject at Start.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ST_ZoneSwitchChange : MonoBehaviour
{
    public string m_GameSwitchSelector = string.Empty;
    public string m_GameSwitchLabel = string.Empty;

    private ST_SoundEmitter m_emitter = null;
    private Vector3 m_Origin = new Vector3(0.0f, 0.0f, 0.0f);

    public bool m_anchor = false;
    private Color m_colorCube;
    private Vector3 m_Rotation = new Vector3(0.0f, 0.0f, 0.0f);

    void Start()
    {
        this.GetComponent<BoxCollider>().isTrigger = true;
        m_emitter = GetComponentInParent<ST_SoundEmitter>();
        m_colorCube = Color.cyan;
        if(m_emitter == null)
        {
            // Destroy is deferred to the end of the frame, so the position and rotation below are
            // still recorded.
            Destroy(this.gameObject);
        }
        m_Origin = transform.position;
        m_Rotation = transform.eulerAngles;
    }

    void OnTriggerEnter(Collider other)
    {
        if(ST_Manager.Instance != null && ST_Manager.Instance.m_mainCharacter != null)
        {
            // Either string may be empty, but not both. With both empty, each entry only logs a
            // warning.
            if (!string.IsNullOrEmpty(m_GameSwitchSelector) || !string.IsNullOrEmpty(m_GameSwitchLabel))
            {
                if (other.gameObject.Equals(ST_Manager.Instance.m_mainCharacter.gameObject))
                {
                    m_emitter.ChangeSelectorLabel(m_GameSwitchSelector, m_GameSwitchLabel);
                }
            }
            else
            {
                CoreUtils.Logger.WarningMsg("Please add a Switch or label to " + this.name + ": Will not trigger");
            }
        }
    }
}
