using UnityEngine;

/// <summary>
/// The free-roam prompt to leave the area: shows its text while the player stands in a leave area
/// and, on the leave input, uses the area's hot spot through its one active verb.
/// </summary>
public class T_C68D7AA3 : MonoBehaviour
{
	public UILabel m_label;

	private T_6FD30C1C m_hotspot;

	/// <summary>text is shown as it is when there is no key; textKey and textSheet localize it.</summary>
	public void Setup(string text, string textKey, string textSheet, T_6FD30C1C hotspot)
	{
		m_hotspot = hotspot;
		m_label.text = text;
		m_label.textSheet = textSheet;
		m_label.textKey = textKey;
		gameObject.SetActive(true);
	}

	public void Clear()
	{
		m_hotspot = null;
		gameObject.SetActive(false);
	}

	public void Update()
	{
		if (m_hotspot != null && m_hotspot.m_activeVerbs.Count == 1
			&& GameManager.Instance.m_inputManager.GetInputState(eGameInput.kInteractToLeave, true, true, true) == eInputState.kDown)
		{
			m_hotspot.Interact((eInteractMenu)m_hotspot.m_activeVerbs[0].verbPosition);
		}
	}
}
