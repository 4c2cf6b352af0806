using UnityEngine;

public class ScrollingText : MonoBehaviour 
{
    /// <summary>
    /// Text and key are both cleared at start so no localized key refills the label.
    /// </summary>
    public tk2dTextMesh m_label;		// the label to update
    public float m_animationTime;   		// time for text to flow down
    public string m_addedText;  			// the incoming text

	void Start()
	{
		if(m_label != null)
			{
			m_label.text = "";
			m_label.textKey = "";
			}
		}
};
