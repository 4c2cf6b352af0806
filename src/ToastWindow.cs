/*
 * An overlay window that simply closes when Back is pressed.
 */
using UnityEngine;

public class ToastWindow : Window
{
	public override eWindowType WindowType{get{return eWindowType.kOverlay;}}

	public override void Back()
	{
		CloseWindow();
	}
}
