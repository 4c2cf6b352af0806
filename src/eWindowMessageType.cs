/*
 * Names the kinds of window request, numbered from 0 in declared order.
 */
using UnityEngine;

public enum eWindowMessageType
{
	kOpenWindow = 0,
	kResetWindow,
	kCloseWindow,
	kCloseLastWindow,
	kCloseAllWindows,
	kOpenPrevWindowSet,
	kMessageOpenWindows,
}
