using UnityEngine;

/// <summary>
/// Colours a drag item (DragDropObject) by its state: its widgets take m_heldColor while the item is held or
/// dragged, m_normalColor otherwise. The drag item asks for it when a hold starts and when it is cleared.
/// </summary>
public class UpdateColors : MonoBehaviour
{
	public Color m_normalColor = Color.white;
	public Color m_heldColor = Color.white;

	/// <summary>Applies the colour of the present state (at once: the widgets are not tweened).</summary>
	public void UpdateColor(bool immediate)
	{
		DragDropObject item = GetComponent<DragDropObject>();
		bool held = item != null && item.m_state > eDragDropState.kPressed;
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
		{
			widget.color = held ? m_heldColor : m_normalColor;
		}
	}
}
