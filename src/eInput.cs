/*
 * Enums naming mouse buttons, mouse inputs and axes, press modes, and gamepad buttons and stick
 * axes; they hold values only, with no logic.
 */
using UnityEngine;

public enum eMouseButton
{
	kLeft,
	kRight,
	kMiddle,

	/// <summary>
	/// Holds 3, the number of buttons declared before it, rather than naming a button itself.
	/// </summary>
	kNumMouseButtons,
}
public enum eMouseInput
{
	kNone,

	
	kLeftButton,
	kMiddleButton,
	kRightButton,
	
	kPositionX,
	kPositionY,
}
public enum eMouseMode
{
	kPress,
	kHold,
	kUp,
}
public enum eJoystickKey 
{
	kNone,

	//DirectionButtons
	kStart, 
	kSelect,
	kDPadUp,
	kDPadRight,
	kDPadLeft,
	kDPadDown,

	//bumper triggers
	kR1,
	kR2,
	kR3,
	kL1,
	kL2,
	kL3,

	kAction1,		//Square/x
	kAction2,		//triangle/y
	kAction3,		//x/a
	kAction4,		//circle/b
	kPlatform,
	
	kLeftStickX,
	kLeftStickY,
	kRightStickX,
	kRightStickY,
}
