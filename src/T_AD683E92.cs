using UnityEngine;
using System;

public class T_AD683E92 : T_9E2FDFCF
{
	public UISlider m_slider;

	/// <summary>
	/// The collider of the row's parent, switched off with the row's own while a press is tested so
	/// the raycast reaches the slider.
	/// </summary>
	private Collider m_parentCollider => transform.parent != null ? transform.parent.GetComponent<Collider>() : null;

	public override float SelectTweenTo
	{
		get
		{
			return 1.1f;
		}
	}

	public override float PulseTweenTo
	{
		get
		{
			return 1.14f;
		}
	}

	public override float PulseTweenDuration
	{
		get
		{
			return 0.45f;
		}
	}

	public override void Awake()
	{
		base.Awake();

		// The slider calls OnValueChanged by its method name through this delegate, so renaming
		// that method silently breaks the link.
		EventDelegate eventDelegate = new EventDelegate();
		eventDelegate.methodName = "OnValueChanged";
		eventDelegate.target = this;
		m_slider.onChange.Add(eventDelegate);
	}

	public void SetValue(float value)
	{
		m_slider.value = value;
	}

	bool m_pressedOnSlider = false;
	bool m_highlightedThisFrame;

	/// <summary>
	/// Nothing happens when the row is already in the requested state or was already highlighted
	/// this frame. On unhighlight, the UI selection or controller focus is dropped only if it still
	/// points at the slider.
	/// </summary>
	public override void Highlight(bool highlighted, bool instant = false, bool force = false)
	{
		if (!m_highlightedThisFrame && m_selected != highlighted)
		{
			base.Highlight(highlighted, instant, force);
			m_highlightedThisFrame = true;

			if (highlighted)
			{
				if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
				{
					UICamera.selectedObject = m_slider.gameObject;
					UICamera.selectedObject = m_slider.gameObject;
				}
				else
				{
					UICamera.selectedObject = m_slider.gameObject;
				}
			}
			else if (UICamera.selectedObject == m_slider.gameObject)
			{
				if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
				{
					UICamera.selectedObject = null;
					UICamera.selectedObject = null;
				}
				else
				{
					UICamera.selectedObject = null;
				}
			}
			else if (UICamera.controller != null && UICamera.controller.current == m_slider.gameObject)
			{
				UICamera.controller.current = null;
			}
		}
	}

	public void LateUpdate()
	{
		m_highlightedThisFrame = false;
	}

	/// <summary>
	/// Example: a press on the slider sets m_pressedOnSlider and starts a background press. A
	/// release that hits something else still finds the flag set, so a release is sent to the
	/// slider and the flag is cleared.
	/// </summary>
	public void OnPress(bool pressed)
	{
		if (m_BoxCollider != null)
		{
			m_BoxCollider.enabled = false;
		}

		if (m_parentCollider != null)
		{
			m_parentCollider.enabled = false;
		}

		if (UICamera.Raycast(UICamera.currentTouch.pos))
		{
			if (UICamera.lastHit.collider.gameObject == m_slider.gameObject)
			{
				m_pressedOnSlider = pressed;

				m_slider.OnPressBackground(m_slider.gameObject, pressed);
			}
			else if (m_pressedOnSlider)
			{
				m_pressedOnSlider = false;
				m_slider.OnPressBackground(m_slider.gameObject, false);
			}
		}
		else if (m_pressedOnSlider)
		{
			m_pressedOnSlider = false;
			m_slider.OnPressBackground(m_slider.gameObject, false);
		}

		if (m_BoxCollider != null)
		{
			m_BoxCollider.enabled = true;
		}

		if (m_parentCollider != null)
		{
			m_parentCollider.enabled = true;
		}

		// The raycast is repeated with the colliders back on, so the stored hit again reflects the
		// normal scene.
		UICamera.Raycast(UICamera.currentTouch.pos);
	}

	/// <summary>
	/// Drags move the slider only while the press that began them started on the slider.
	/// </summary>
	public void OnDrag(Vector2 value)
	{
		if (m_pressedOnSlider)
		{
			m_slider.OnDragBackground(m_slider.gameObject, value);
		}
	}

	public void OnDragEnd()
	{
		m_pressedOnSlider = false;
	}

	public Action<float> m_changedCallback;

	public void OnValueChanged()
	{
		if (m_changedCallback != null)
		{
			m_changedCallback(m_slider.value);
		}
	}
}
