/*
 * Shows log text on an optional label: Awake blanks it, and OnLogMessageReceived, whose signature
 * matches Application.logMessageReceived, overwrites it with each message and ignores the stack
 * trace and log type.
 */
using UnityEngine;

public class DebugLogWatcher : MonoBehaviour
{
    public tk2dTextMesh m_logLabel;

    void Awake()
    {
        if ( m_logLabel != null )
        {
            m_logLabel.text = "";
        }
    }

    void OnEnable()
    {
        if (G.Instance.IsAllowDebugOptions())
        {
        }
    }

    public void OnDisable()
    {
        Application.logMessageReceived -= OnLogMessageReceived;
    }

    private void OnLogMessageReceived(string message, string stackTrace, LogType type)
    {
        if ( m_logLabel != null )
        {
            m_logLabel.text = message;
        }
    }
}
