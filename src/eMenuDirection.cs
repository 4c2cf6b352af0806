/*
 * Names the two directions a menu can run in, with vertical as 0.
 */
using UnityEngine;

public enum eMenuDirection
{
	kVertical		= 0,
	kHorizontal		= 1,
}
