/*
 * Holds one controller's input mapping as plain public fields with no behavior: a joystick number,
 * an eControlType, a KeyCode per named button (start, select, d-pad, shoulders, triggers, actions,
 * platform), and int fields for stick, trigger and d-pad axes.
 */
using UnityEngine;

public class T_CD06A657
{
	public int m_joystickNum;

	public eControlType m_controlType;

	public KeyCode m_start;

	public KeyCode m_select;

	public KeyCode m_dPadUp;

	public KeyCode m_dPadRight;

	public KeyCode m_dPadLeft;

	public KeyCode m_dPadDown;

	public KeyCode m_r1;

	public KeyCode m_r2;

	public KeyCode m_r3;

	public KeyCode m_l1;

	public KeyCode m_l2;

	public KeyCode m_l3;

	public KeyCode m_action1;

	public KeyCode m_action2;

	public KeyCode m_action3;

	public KeyCode m_action4;

	public KeyCode m_platformBtn;

	public int m_leftStickX;

	public int m_leftStickY;

	public int m_rightStickX;

	public int m_rightStickY;

	public int m_l2Axis;

	public int m_r2Axis;

	public int m_dpadX;

	public int m_dpadY;
}
