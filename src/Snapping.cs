using UnityEngine;


#pragma warning disable 0618 // Obsolete warning
[RequireComponent(typeof(UIWidget))]
public class Snapping : MonoBehaviour
{
	/// <summary>
	/// Reference widget -- the one that will serve as the guide.
	/// </summary>

	public UIWidget m_refWidget;

	/// <summary>
	/// Depth increment for this widget -- usually 1, 0 in cases where multiple widgets should share the same depth.
	/// </summary>

	public int m_depthIncrement = 1;

	UIWidget m_mainWidget;
	Snapping m_refSnap;
	bool m_set = false;
	
	/// <summary>
	/// Find the widget on this game object and the reference widget's snapping component.
	/// </summary>

	void Awake()
	{
		m_mainWidget = GetComponent<UIWidget>();
		if (m_refWidget != null)
		{
			m_refSnap = m_refWidget.GetComponent<Snapping>();
		}
	}

	/// <summary>
	/// Reset the flag on enabled.
	/// </summary>
	void OnEnable() { m_set = false; }

	/// <summary>
	/// Keep updating the widget's depth until it has been set.
	/// </summary>

	void LateUpdate()
	{
		if (!m_set)
		{
			UpdateDepth();
		}
	}

	public void SetRefWidget(UIWidget refWidget)
	{
		m_refWidget = refWidget;
		if (m_refWidget != null)
		{
			m_refSnap = m_refWidget.GetComponent<Snapping>();
		}
		m_set = false;
	}

	public bool Set
	{
		get
		{
			return m_set;
		}
	}

	/// <summary>
	/// Update the depth using the reference widget.
	/// </summary>

	public void UpdateDepth()
	{
		// Cleared first so a failed attempt leaves LateUpdate retrying on later frames.
		m_set = false;

		if (m_mainWidget.panel != null && m_refWidget != null)
		{
			// When the reference snaps too, wait until its own depth is final so this widget does
			// not stack on a stale value.
			if (m_refSnap == null || m_refSnap.Set)
			{
				if (m_mainWidget.raycastDepth != m_refWidget.raycastDepth + m_depthIncrement)
				{
					// Depth is panel-local, so the panel's share of raycastDepth is taken off,
					// e.g. ref raycastDepth 2005 in panel depth 2 with increment 1 gives depth 6.
					m_mainWidget.depth = m_refWidget.raycastDepth 
						- m_mainWidget.panel.depth * 1000 
						+ m_depthIncrement;
				}
				
				m_set = true;
			}
		}
	}
}
