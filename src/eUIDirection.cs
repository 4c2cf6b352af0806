/*
 * Enums for UI navigation options, directions, corner pivots and subtitle sizes.
 */
using UnityEngine;


public enum eUINavOption
{
	kPrevious	= 0,
	kNext		= 1,
	kSelect		= 2,
	kBack		= 3,
	kExit		= 4,
}

public enum eUIDirection
{
	/// <summary>
	/// Opposite directions are negatives of each other: Up is 1 and Down is -1, Left is 2 and Right
	/// is -2.
	/// </summary>
	kUp 	= 1,
	kDown 	= -1,
	kLeft	= 2,
	kRight	= -2,
}
public enum eUIPivot
{
	kTopLeft = 0,
	kTopRight,
	kBottomLeft,
	kBottomRight,
}

public enum eSubtitleSize
{
	kNormal,
	kLarge,
	kHellaLarge,
}
