using UnityEngine;

/// <summary>
/// Gives its object a friendly name under which the TagManager finds it; it registers itself when
/// it wakes and leaves when it is destroyed.
/// </summary>
public class TaggedObject : MonoBehaviour
{
    public string m_friendlyName;

    void Awake()
    {
        if (GameManager.Instance != null && !string.IsNullOrEmpty(m_friendlyName))
        {
            GameManager.Instance.m_tagManager.RegisterTag(this);
        }
    }

    void OnDestroy()
    {
        if (GameManager.Instance != null && !string.IsNullOrEmpty(m_friendlyName))
        {
            GameManager.Instance.m_tagManager.UnRegisterTag(this);
        }
    }
}
