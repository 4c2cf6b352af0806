/*
 * Drags a UIScrollBar with the interact input while the pointer is over this object, detected by
 * 2D trigger or hover. Trigger and hover callbacks set the active flag, and Update acts only while
 * it is set. Pressing records an offset, holding maps the pointer's height onto the bar, and
 * releasing clears the state.
 */
using UnityEngine;


public class T_95CD932A : MonoBehaviour
{
	public UIScrollBar m_scrollBar;

	private float m_dragOffset;

	private bool m_isActive;

	public T_95CD932A()
	{
	}

	public void OnEnable()
	{
		// Clears any drag that was under way when the component was disabled.
		this.m_dragOffset = 0f;
		this.m_isActive = false;
	}

	private void Update()
	{
		if (this.m_scrollBar == null)
		{
			return;
		}
		if (!this.m_isActive)
		{
			return;
		}
		if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract, true, true, true) == eInputState.kDown)
		{
			// Records the gap between this object's height and the pointer's, both in parent
			// space, so held frames measure from the grab point.
			this.m_dragOffset = base.transform.localPosition.y - T_220FC694.ScreenToParentPixels(T_A6E913D1.Instance.m_inputManager.GetMousePosition(), base.transform).y;
		}
		else if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract, true, true, true) == eInputState.kHeld)
		{
			float num = T_220FC694.ScreenToParentPixels(T_A6E913D1.Instance.m_inputManager.GetMousePosition(), base.transform).y;
			// Example: pointer -50, offset 10 and bar height 200 give -50+10+100=60. A foreground
			// height of 120 gives 0.5, so the bar is set to 0.5. The int height is halved with
			// integer division, so 201 gives 100.
			num += (this.m_dragOffset + this.m_scrollBar.GetComponent<UIWidget>().height / 2);
			float num2 = num / this.m_scrollBar.foregroundWidget.height;
			num2 = Mathf.Clamp01(num2);
			// The clamped fraction is inverted before it is applied, so a fraction of 1 sets the
			// bar to 0.
			this.m_scrollBar.Set(1f - num2, true);
		}
		else if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract, true, true, true) == eInputState.kUp)
		{
			this.m_dragOffset = 0f;
			this.m_isActive = false;
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		this.m_isActive = true;
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		this.m_isActive = true;
	}

	public virtual void OnTriggerExit2D(Collider2D other)
	{
		// While the input is held the flag stays set, so a drag that leaves the collider continues
		// until release.
		if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract, true, true, true) != eInputState.kHeld)
		{
			this.m_isActive = false;
		}
	}

	public virtual void OnHover(bool isOver)
	{
		if (isOver)
		{
			this.m_isActive = true;
		}
		else if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kInteract, true, true, true) != eInputState.kHeld)
		{
			this.m_isActive = false;
		}
	}
}
