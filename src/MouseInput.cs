/*
 * Each frame, Update feeds the system mouse into the static MousePointer tween and then polls
 * three buttons, stepping each through kUp, kPress and kHold. It then copies the tweened pointer
 * position and derives per-frame deltas. Every mode change goes through SetMouseMode, which raises
 * OnMouseChanged before storing the new mode. While MouseInputSuspended is set, the state is
 * pinned to screen center with all buttons up. The static queries read the singleton instance, and
 * the first-press flags are shared with MousePointer.
 */
using System;
using UnityEngine;


public class MouseInput : Singleton<MouseInput>
{
	public class MouseState
	{
		public Vector3 m_position = Vector3.zero;

		public Vector3 m_deltas = Vector3.zero;

		/// <summary>
		/// Both arrays are indexed by button number 0 to 2, matching the three UpdateMouseButton
		/// calls.
		/// </summary>
		public eMouseMode[] m_mouseModes = new eMouseMode[3];

		public float[] m_holdDurations = new float[3];
	}

	public delegate void MouseStateChanged(eMouseButton button, eMouseMode newMode, eMouseMode oldMode);

	[NonSerialized]
	public bool m_dragCaptured;

	public MouseState m_mouseState = new MouseState();

	/// <summary>
	/// This is the seconds a button must stay in kPress before it becomes kHold. At 60 fps, about
	/// twelve more frames of holding after the press frame reach 0.2.
	/// </summary>
	private static float s_holdThreshold = 0.2f;

	/// <summary>
	/// This is raised with the new mode first and the old mode second, before the stored mode
	/// changes.
	/// </summary>
	public event MouseStateChanged OnMouseChanged;

	public bool MouseInputSuspended { get; set; }

	protected override void Awake()
	{
		base.Awake();
		ResetMouseModes();
	}

	private Vector3 m_fedPosition;

	private void Update()
	{
		// The pointer follows the system mouse: each move becomes a new target, reached in 0.1 s.
		if (Input.mousePosition != m_fedPosition)
		{
			m_fedPosition = Input.mousePosition;
			MousePointer.Position = m_fedPosition;
		}
		// The tween is advanced before UpdateMouseState, so the state reads this frame's
		// interpolated position.
		MousePointer.Update(Time.deltaTime);
		UpdateMouseState();
	}

	private void ResetMouseModes()
	{
		for (int i = 0; i < 3; i++)
		{
			m_mouseState.m_mouseModes[i] = eMouseMode.kUp;
			m_mouseState.m_holdDurations[i] = 0f;
		}
	}

	protected bool IsAnyMouseButtonDown()
	{
		for (int i = 0; i < 3; i++)
		{
			if (m_mouseState.m_mouseModes[i] != eMouseMode.kUp)
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsMouseButtonDown(eMouseButton button)
	{
		// A missing instance or an out-of-range button answers false instead of indexing the
		// array.
		if (Singleton<MouseInput>.Instance == null || Singleton<MouseInput>.Instance.m_mouseState == null || (int)button >= Singleton<MouseInput>.Instance.m_mouseState.m_mouseModes.Length || (int)button < 0)
		{
			return false;
		}
		// Both kPress and kHold count as down.
		return Singleton<MouseInput>.Instance.m_mouseState.m_mouseModes[(int)button] != eMouseMode.kUp;
	}

	public static bool IsMouseButtonHeld(eMouseButton button)
	{
		if (Singleton<MouseInput>.Instance == null || Singleton<MouseInput>.Instance.m_mouseState == null || (int)button >= Singleton<MouseInput>.Instance.m_mouseState.m_mouseModes.Length || (int)button < 0)
		{
			return false;
		}
		return Singleton<MouseInput>.Instance.m_mouseState.m_mouseModes[(int)button] == eMouseMode.kHold;
	}

	private void UpdateMouseState()
	{
		if (MouseInputSuspended)
		{
			// Suspension writes the arrays directly, so no OnMouseChanged fires for buttons forced
			// up. Integer division centers the pointer, so a width of 1919 gives 959.
			m_mouseState.m_deltas = Vector3.zero;
			m_mouseState.m_position.x = Screen.width / 2;
			m_mouseState.m_position.y = Screen.height / 2;
			for (int i = 0; i < 3; i++)
			{
				m_mouseState.m_mouseModes[i] = eMouseMode.kUp;
				m_mouseState.m_holdDurations[i] = 0f;
			}
			return;
		}
		// Buttons are polled before the position is read, so a press this frame can trigger the
		// first-press handling below.
		UpdateMouseButton(0);
		UpdateMouseButton(1);
		UpdateMouseButton(2);
		Vector3 previousPosition = m_mouseState.m_position;
		m_mouseState.m_position.x = MousePointer.Position.x;
		m_mouseState.m_position.y = MousePointer.Position.y;
		m_mouseState.m_position.z = MousePointer.Position.z;
		if (m_mouseState.m_mouseModes[0] == eMouseMode.kPress || m_mouseState.m_mouseModes[1] == eMouseMode.kPress || m_mouseState.m_mouseModes[2] == eMouseMode.kPress)
		{
			MousePointer.s_firstPress = true;
		}
		// When a press has happened and a later pointer move has set the reset flag, the previous
		// position becomes the current one. That frame's x and y deltas are then zero, and both
		// flags are cleared.
		if (MousePointer.s_firstPress && MousePointer.s_firstPressReset)
		{
			previousPosition = MousePointer.Position;
			MousePointer.s_firstPress = false;
			MousePointer.s_firstPressReset = false;
		}
		m_mouseState.m_deltas.x = m_mouseState.m_position.x - previousPosition.x;
		m_mouseState.m_deltas.y = m_mouseState.m_position.y - previousPosition.y;
		// Unlike x and y, z holds the pointer's raw z rather than a difference.
		m_mouseState.m_deltas.z = m_mouseState.m_position.z;
	}

	private Vector2 GetMousePositionInternal()
	{
		if (m_mouseState == null)
		{
			return Vector2.zero;
		}
		return new Vector2(m_mouseState.m_position.x, m_mouseState.m_position.y);
	}

	public Vector2 GetMousePosition()
	{
		return Singleton<MouseInput>.Instance.GetMousePositionInternal();
	}

	private Vector3 GetMouseDeltasInternal()
	{
		if (m_mouseState == null)
		{
			return Vector3.zero;
		}
		return m_mouseState.m_deltas;
	}

	public static Vector3 GetMouseDeltas()
	{
		return Singleton<MouseInput>.Instance.GetMouseDeltasInternal();
	}

	/// <summary>
	/// This forces the button into kPress and clears its hold time and the delta component at the
	/// same index (0 gives x). No event is raised, and the kUp write is overwritten.
	/// </summary>
	public void ResetMouseMove(int buttonIndex)
	{
		m_mouseState.m_mouseModes[buttonIndex] = eMouseMode.kUp;
		m_mouseState.m_deltas[buttonIndex] = 0f;
		m_mouseState.m_holdDurations[buttonIndex] = 0f;
		m_mouseState.m_mouseModes[buttonIndex] = eMouseMode.kPress;
	}

	private void UpdateMouseButton(int buttonIndex)
	{
		// A held button in kHold stays there. Release from kPress or kHold returns to kUp and
		// clears the hold time.
		if (Input.GetMouseButton(buttonIndex))
		{
			if (m_mouseState.m_mouseModes[buttonIndex] == eMouseMode.kUp)
			{
				SetMouseMode((eMouseButton)buttonIndex, eMouseMode.kPress);
			}
			else if (m_mouseState.m_mouseModes[buttonIndex] == eMouseMode.kPress)
			{
				m_mouseState.m_holdDurations[buttonIndex] += Time.deltaTime;
				if (m_mouseState.m_holdDurations[buttonIndex] >= s_holdThreshold)
				{
					SetMouseMode((eMouseButton)buttonIndex, eMouseMode.kHold);
				}
			}
		}
		else if (m_mouseState.m_mouseModes[buttonIndex] != eMouseMode.kUp)
		{
			SetMouseMode((eMouseButton)buttonIndex, eMouseMode.kUp);
			m_mouseState.m_holdDurations[buttonIndex] = 0f;
		}
	}

	private void SetMouseMode(eMouseButton button, eMouseMode mode)
	{
		// Setting the current mode again is a no-op, so listeners only hear real transitions.
		if (m_mouseState == null || m_mouseState.m_mouseModes == null || (int)button < 0 || (int)button >= m_mouseState.m_mouseModes.Length || m_mouseState.m_mouseModes[(int)button] == mode)
		{
			return;
		}
		if (this.OnMouseChanged != null)
		{
			this.OnMouseChanged(button, mode, m_mouseState.m_mouseModes[(int)button]);
		}
		m_mouseState.m_mouseModes[(int)button] = mode;
		if (mode == eMouseMode.kHold)
		{
			m_mouseState.m_holdDurations[(int)button] = 0f;
		}
	}
}
